/*
 * Entity Framework context over the single SQL database; every data access class here creates a
 * new instance for each call. It exposes sets for the orders, fiscal register, print layout and
 * price models, and for the existing tables with Turkish names. It also pins the table names that
 * those existing entities map to.
 */
using System.Data.Entity;
using Entity.Concrete.DbModels;
using Entity.Concrete.OldTableModels;
using Entity.Concrete;


namespace DataRepository.Concrete.Context
{
    public class SdContext : DbContext
    {
        private static string connectionString;

        /// <summary>
        /// LocalDb is looked up among the configured connection strings; if no connection string
        /// has that name, Entity Framework uses it as the database name.
        /// </summary>
        public SdContext() : base("LocalDb")
        {
        }

        /// <summary>
        /// These sets are not configured in OnModelCreating, so their table names follow Entity
        /// Framework's default conventions.
        /// </summary>
        public DbSet<Order> Orders { get; set; }
        public DbSet<OrderProduct> OrderProducts { get; set; }
        public DbSet<OrderStatus> OrderStatuses { get; set; }
        public DbSet<Okc> Okcs { get; set; }
        public DbSet<OkcProtokolType> OkcProtokolTypes { get; set; }

        /// <summary>
        /// Each of these sets maps to an existing table whose name matches its type name exactly.
        /// </summary>
        public DbSet<stok> stok { get; set; }
        public DbSet<stokGrup> stokGrup { get; set; }
        public DbSet<stokHaraket> stokHaraket { get; set; }
        public DbSet<cari> cari { get; set; }
        public DbSet<cariGrup> cariGrup { get; set; }
        public DbSet<fatura> fatura { get; set; }
        public DbSet<faturaDetay> faturaDetay { get; set; }
        public DbSet<kasaHaraket> kasaHaraket { get; set; }
        public DbSet<banka> banka { get; set; }
        public DbSet<bekleme> bekleme { get; set; }
        public DbSet<beklemeDetay> beklemeDetay { get; set; }
        public DbSet<bilgisayar> bilgisayar { get; set; }
        public DbSet<fiyatDegisiklikleri> fiyatDegisiklikleri { get; set; }
        public DbSet<kullanici> kullanici { get; set; }
        public DbSet<kullaniciDenetimi> kullaniciDenetimi { get; set; }
        public DbSet<menu> menu { get; set; }
        public DbSet<pluTablosu> pluTablosu { get; set; }
        public DbSet<sayimBaslik> sayimBaslik { get; set; }
        public DbSet<sayimDetay> sayimDetay { get; set; }
        public DbSet<vardiya> vardiya { get; set; }
        public DbSet<yetkiler> yetkiler { get; set; }

        public DbSet<PrintDesing> PrintDesing { get; set; }
        public DbSet<OkcTaxSection> OkcTaxSections  { get; set; }
        public DbSet<PriceDefinition> PriceDefinitions  { get; set; }
        public DbSet<ProductPrice> ProductPrices  { get; set; }

        /// <summary>
        /// By default Entity Framework pluralizes class names into table names, so stok would map
        /// to a table named stoks. Each ToTable call pins an entity to its table's exact name.
        /// Example: without the stokGrup line, Delete in EfProductCategoryDal would look for a
        /// stokGrups table.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<stok>().ToTable("stok");
            modelBuilder.Entity<stokGrup>().ToTable("stokGrup");
            modelBuilder.Entity<stokHaraket>().ToTable("stokHaraket");
            modelBuilder.Entity<cari>().ToTable("cari");
            modelBuilder.Entity<cariGrup>().ToTable("cariGrup");
            modelBuilder.Entity<fatura>().ToTable("fatura");
            modelBuilder.Entity<faturaDetay>().ToTable("faturaDetay");
            modelBuilder.Entity<kasaHaraket>().ToTable("kasaHaraket");
            modelBuilder.Entity<kullanici>().ToTable("kullanici");
            modelBuilder.Entity<vardiya>().ToTable("vardiya");
            modelBuilder.Entity<menu>().ToTable("menu");
            modelBuilder.Entity<yetkiler>().ToTable("yetkiler");
            modelBuilder.Entity<banka>().ToTable("banka");
            modelBuilder.Entity<kullaniciDenetimi>().ToTable("kullaniciDenetimi");
            modelBuilder.Entity<pluTablosu>().ToTable("pluTablosu");
            modelBuilder.Entity<bekleme>().ToTable("bekleme");
            modelBuilder.Entity<beklemeDetay>().ToTable("beklemeDetay");
            modelBuilder.Entity<sayimBaslik>().ToTable("sayimBaslik");
            modelBuilder.Entity<sayimDetay>().ToTable("sayimDetay");
            modelBuilder.Entity<bilgisayar>().ToTable("bilgisayar");
            modelBuilder.Entity<fiyatDegisiklikleri>().ToTable("fiyatDegisiklikleri");
            // PrintDesing is pinned to its singular name as well, while OkcTaxSection,
            // PriceDefinition and ProductPrice keep the default pluralized table names.
            modelBuilder.Entity<PrintDesing>().ToTable("PrintDesing");
           
          
        }
    }
}
