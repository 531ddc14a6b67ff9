/*
 * Customer name and ID; GetOrder sends both as empty strings.
 */
namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class CustomerInfo
    {
        public string Name { get; set; }
        public string ID { get; set; }
    }
}
