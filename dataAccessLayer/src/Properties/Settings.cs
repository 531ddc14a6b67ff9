/*
 * Holds the data access layer's per-user options as typed properties over the
 * ApplicationSettingsBase indexer, reached through a single synchronized instance, Default. Each
 * getter casts the stored object back to the declared type. Each setter changes only the in-memory
 * value until Save is called. When user.config has no entry, the DefaultSettingValue text is
 * converted to the property type, so "False" becomes false and "24" becomes 24.
 */
using System.Configuration;

namespace dataAccessLayer.Properties
{
    /// <summary>
    /// User-scoped settings that dataAccess reads and saves (user.config). dbVersiyon starts at the
    /// last level versiyonGuncellemesi knows, since the EF migrations already build that schema.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized; it is
        /// built once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every caller shares this one instance, so a value set in one place is seen everywhere,
        /// even before any save.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each indexer key must equal its property name exactly; a mismatched string throws at run
        /// time, not at compile time.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("127.0.0.1")]
        public string dataSource { get { return (string)this["dataSource"]; } set { this["dataSource"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string user_id { get { return (string)this["user_id"]; } set { this["user_id"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string password { get { return (string)this["password"]; } set { this["password"] = value; } }

        [UserScopedSetting, DefaultSettingValue("ZalriliaBarkod")]
        public string dataBase { get { return (string)this["dataBase"]; } set { this["dataBase"] = value; } }

        /// <summary>
        /// All eleven bool settings here default to false until a user changes them.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool integratedSecurity { get { return (bool)this["integratedSecurity"]; } set { this["integratedSecurity"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string firmaAdi { get { return (string)this["firmaAdi"]; } set { this["firmaAdi"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string adres { get { return (string)this["adres"]; } set { this["adres"] = value; } }

        /// <summary>
        /// yaziciAdi, BarkodYaziciAdi and MutfakYazicisi share the same placeholder default rather
        /// than a real printer name, so an unconfigured value is that text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("SEÇİNİZ")]
        public string yaziciAdi { get { return (string)this["yaziciAdi"]; } set { this["yaziciAdi"] = value; } }

        [UserScopedSetting, DefaultSettingValue("SEÇİNİZ")]
        public string BarkodYaziciAdi { get { return (string)this["BarkodYaziciAdi"]; } set { this["BarkodYaziciAdi"] = value; } }

        /// <summary>
        /// Paths are stored as plain strings, and nothing here checks that they exist.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string yedekPath { get { return (string)this["yedekPath"]; } set { this["yedekPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool satisOtoYazdir { get { return (bool)this["satisOtoYazdir"]; } set { this["satisOtoYazdir"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string teraziProgramYolu { get { return (string)this["teraziProgramYolu"]; } set { this["teraziProgramYolu"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string excellYolu { get { return (string)this["excellYolu"]; } set { this["excellYolu"] = value; } }

        /// <summary>
        /// Port names are kept as free text and are not checked against the ports actually present.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string comPort { get { return (string)this["comPort"]; } set { this["comPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string yaziciDizayn { get { return (string)this["yaziciDizayn"]; } set { this["yaziciDizayn"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool tezgahTerazisi { get { return (bool)this["tezgahTerazisi"]; } set { this["tezgahTerazisi"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string teraziBayrakkodu { get { return (string)this["teraziBayrakkodu"]; } set { this["teraziBayrakkodu"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string msComPort { get { return (string)this["msComPort"]; } set { this["msComPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool msAktif { get { return (bool)this["msAktif"]; } set { this["msAktif"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string msTuru { get { return (string)this["msTuru"]; } set { this["msTuru"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string msMesaj { get { return (string)this["msMesaj"]; } set { this["msMesaj"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string teraziMarkasi { get { return (string)this["teraziMarkasi"]; } set { this["teraziMarkasi"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string firmaResim { get { return (string)this["firmaResim"]; } set { this["firmaResim"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int satisEkraniYerlesim { get { return (int)this["satisEkraniYerlesim"]; } set { this["satisEkraniYerlesim"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool cekmece { get { return (bool)this["cekmece"]; } set { this["cekmece"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string cekmeceBaglantiNoktasi { get { return (string)this["cekmeceBaglantiNoktasi"]; } set { this["cekmeceBaglantiNoktasi"] = value; } }

        /// <summary>
        /// Stored as a string; its encoding and meaning are left to the code that sends it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string cekmeceKomutu { get { return (string)this["cekmeceKomutu"]; } set { this["cekmeceKomutu"] = value; } }

        /// <summary>
        /// Defaults to the text USB; the value is a free string, not an enum, so any text can be
        /// stored.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("USB")]
        public string baglantiTuru { get { return (string)this["baglantiTuru"]; } set { this["baglantiTuru"] = value; } }

        /// <summary>
        /// The speed is stored as text, not as an int, so any numeric use has to parse it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("9600")]
        public string teraziGonderiHizi { get { return (string)this["teraziGonderiHizi"]; } set { this["teraziGonderiHizi"] = value; } }

        /// <summary>
        /// The default is a fixed text, the same on every machine until changed; it is not read
        /// from the system.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("B1")]
        public string bilgisayarAdi { get { return (string)this["bilgisayarAdi"]; } set { this["bilgisayarAdi"] = value; } }

        /// <summary>
        /// Defaults to 24; kısaYolButonFontSize further down is a separate setting whose name is
        /// spelled differently.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("24")]
        public int kisayolButonSayisi { get { return (int)this["kisayolButonSayisi"]; } set { this["kisayolButonSayisi"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool callerId { get { return (bool)this["callerId"]; } set { this["callerId"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool okcKullanimi { get { return (bool)this["okcKullanimi"]; } set { this["okcKullanimi"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string okcCihazAdi { get { return (string)this["okcCihazAdi"]; } set { this["okcCihazAdi"] = value; } }

        /// <summary>
        /// This key contains the Turkish dotless ı, and it has to match the property name exactly
        /// for the indexer to find it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("12")]
        public int kısaYolButonFontSize { get { return (int)this["kısaYolButonFontSize"]; } set { this["kısaYolButonFontSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AndroidCid { get { return (bool)this["AndroidCid"]; } set { this["AndroidCid"] = value; } }

        /// <summary>
        /// Port and OkcAppPort are both ints with different defaults; Port starts at 0.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Port { get { return (int)this["Port"]; } set { this["Port"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool YazdirmaSecenegi { get { return (bool)this["YazdirmaSecenegi"]; } set { this["YazdirmaSecenegi"] = value; } }

        /// <summary>
        /// The default is a fixed label text, editable per user like every other setting here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("YEMEK ÇEKİ")]
        public string OdemeButonuAdi { get { return (string)this["OdemeButonuAdi"]; } set { this["OdemeButonuAdi"] = value; } }

        /// <summary>
        /// Defaults to the loopback address, the same default as dataSource.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("127.0.0.1")]
        public string OkcAppIp { get { return (string)this["OkcAppIp"]; } set { this["OkcAppIp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("3838")]
        public int OkcAppPort { get { return (int)this["OkcAppPort"]; } set { this["OkcAppPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TezgahTeraziEkrani { get { return (bool)this["TezgahTeraziEkrani"]; } set { this["TezgahTeraziEkrani"] = value; } }

        [UserScopedSetting, DefaultSettingValue("SEÇİNİZ")]
        public string MutfakYazicisi { get { return (string)this["MutfakYazicisi"]; } set { this["MutfakYazicisi"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MutfakYazicisiAktif { get { return (bool)this["MutfakYazicisiAktif"]; } set { this["MutfakYazicisiAktif"] = value; } }

        /// <summary>
        /// Kept as text with a leading v rather than as a Version value, so ordering two values
        /// needs parsing: as plain text, v2.10 sorts below v2.9.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("v2.3.5")]
        public string dbVersiyon { get { return (string)this["dbVersiyon"]; } set { this["dbVersiyon"] = value; } }
    }
}
