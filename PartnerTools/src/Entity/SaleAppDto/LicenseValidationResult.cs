namespace PartnerTools.Entity.SaleAppDto
{
    public class LicenseValidationResult
    {
        /// <summary>
        /// null: sunucuya ulaşılamadı, false: lisans reddedildi, true: geçerli.
        /// </summary>
        public bool? IsValid { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public LicenseAppDto LicenseData { get; set; }
    }
}
