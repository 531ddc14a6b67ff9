/*
 * Holds application settings as plain auto-properties with no validation or logic, so an instance
 * is only a container that other code fills and reads. Unset strings stay null, ints 0 and bools
 * false, so readers must handle those defaults.
 */
using System;

namespace dataAccessLayer
{
    public class ayarlarNesnesi
    {
        /// <summary>
        /// These five properties carry connection-string parts as strings; IntegratedSecurity is a
        /// string here rather than a bool, so any conversion happens in the code that reads it.
        /// </summary>
        public string dataSource { get; set; }
        public string user_id { get; set; }
        public string password { get; set; }
        public string database { get; set; }
        public string IntegratedSecurity { get; set; }

        public String firmaAdi { get; set; }
        public String adres { get; set; }
        public String yaziciAdi { get; set; }
        public String barkodYaziciAdi { get; set; }
        public String yedekPath { get; set; }
        public String satisOtoYazdir { get; set; }
        public String teraziProgramYolu { get; set; }
        public String excellYolu { get; set; }
        public String comPort { get; set; }
        public String yaziciDizayn { get; set; }
        public String tezgahTerazisi { get; set; }
        public String teraziBayrakKodu { get; set; }
        public String teraziGonderimHizi { get; set; }
        public String msComPort { get; set; }
        public String msAktif { get; set; }
        public String msTuru { get; set; }
        public String msMesaj { get; set; }
        public String teraziMarkasi { get; set; }
        public String firmaResmi { get; set; }
        public String satisEkraniYerlesim { get; set; }
        public String cekmece { get; set; }
        public String baglantiTuru { get; set; }
        public String cekmeceKomutu { get; set; }
        public String cekmeceBaglantiNoktasi { get; set; }
        public String bilgisayarAdi { get; set; }
        /// <summary>
        /// kisayolButtonSayisi, kisaYolButtonSize, PortNumber and OkcAppPort are the only int
        /// settings, and they stay 0 until assigned.
        /// </summary>
        public int kisayolButtonSayisi { get; set; }
        /// <summary>
        /// Boolean flags such as callerId and okcKullanimi stay false until assigned.
        /// </summary>
        public Boolean callerId { get; set; }
        public Boolean okcKullanimi { get; set; }
        public String okcCihazAdi { get; set; }
        public int kisaYolButtonSize { get; set; }
        public bool AndroidCid { get; set; }
        public int PortNumber { get; set; }
        public bool YazdirmaSecenegi { get; set; }
        public string OdemeButonuAdi { get; set; }
        public string OkcAppIp { get; set; }
        public int OkcAppPort { get; set; }
        public bool TezgahTeraziEkrani { get; set; }
        public string MutfakYazicisi { get; set; }
        public bool MutfakYazicisiAktif { get; set; }
        public ayarlarNesnesi()
        {
        }
    }
}
