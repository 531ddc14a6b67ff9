using System.Collections.Generic;

namespace PartnerTools.Entity.SaleAppDto
{
    // Owner.json is written with System.Text.Json, so members stay public get/set properties.
    public class CustomerAppDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public int SellerId { get; set; }
        public BranchAppDto SelectBranch { get; set; }
        public List<BranchAppDto> Branchs { get; set; }
    }
}
