/*
 * Wraps the licence view model's Customer for the owner fields' bindings; every set writes through
 * to that CustomerAppDto, so SetCustomerServer sends what was typed. The branch and its address are
 * created on the first address value written.
 */
using Business.Abstract;
using PartnerTools.Entity.SaleAppDto;

namespace ObleNo.InterfaceComponents.CustomerAndLicenseUI.EntityViewModel
{
    /// <summary>
    /// Holds the caller's CustomerAppDto itself, so the bound fields and LicenseUIViewModel's
    /// Customer are the same object.
    /// </summary>
    public class OwnerViewModel : ViewModelBase
    {
        private readonly CustomerAppDto _customer;

        public OwnerViewModel(CustomerAppDto customer)
        {
            _customer = customer;
        }

        public string Name
        {
            // Each getter reads straight from the DTO, so a change made there shows here on the
            // next read.
            get => _customer.Name;
            // The DTO is written before the notification is raised, so a listener reading Name
            // back sees the new value.
            set { _customer.Name = value; OnPropertyChange(nameof(Name)); }
        }
        public string Phone
        {
            get => _customer.Phone;
            set { _customer.Phone = value; OnPropertyChange(nameof(Phone)); }
        }
        public string Email
        {
            get => _customer.Email;
            set { _customer.Email = value; OnPropertyChange(nameof(Email)); }
        }
        public int SellerId
        {
            get => _customer.SellerId;
            set { _customer.SellerId = value; OnPropertyChange(nameof(SellerId)); }
        }
        public string AddressDetail
        {
            // Getters never create the branch or address; before the first address set they return
            // null.
            get => _customer.SelectBranch?.Address?.AddressDetail;
            // Address() builds any missing branch or address first, so the first of the three
            // address fields to be set creates them and the other two reuse them.
            set { Address().AddressDetail = value; OnPropertyChange(nameof(AddressDetail)); }
        }
        public string CityName
        {
            get => _customer.SelectBranch?.Address?.CityName;
            set { Address().CityName = value; OnPropertyChange(nameof(CityName)); }
        }
        public string DistrictName
        {
            get => _customer.SelectBranch?.Address?.DistrictName;
            set { Address().DistrictName = value; OnPropertyChange(nameof(DistrictName)); }
        }

        private AddressAppDto Address()
        {
            // An existing branch and address are kept, so earlier address values are not lost.
            if (_customer.SelectBranch == null)
            {
                _customer.SelectBranch = new BranchAppDto();
            }
            if (_customer.SelectBranch.Address == null)
            {
                _customer.SelectBranch.Address = new AddressAppDto();
            }
            return _customer.SelectBranch.Address;
        }
    }
}
