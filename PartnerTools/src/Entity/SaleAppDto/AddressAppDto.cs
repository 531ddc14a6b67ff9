namespace PartnerTools.Entity.SaleAppDto
{
    // CityName and DistrictName hold City.Name and District.Name as shown in the combos.
    public class AddressAppDto
    {
        public string AddressDetail { get; set; }
        public string CityName { get; set; }
        public string DistrictName { get; set; }
    }
}
