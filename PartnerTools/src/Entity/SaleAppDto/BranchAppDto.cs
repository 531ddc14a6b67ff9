/*
 * Branch record with one address and its licenses, carried inside CustomerAppDto as SelectBranch
 * and Branchs.
 */
using System.Collections.Generic;

namespace PartnerTools.Entity.SaleAppDto
{
    public class BranchAppDto
    {
        public int Id { get; set; }
        public AddressAppDto Address { get; set; }
        public List<LicenseAppDto> Licenses { get; set; }
    }
}
