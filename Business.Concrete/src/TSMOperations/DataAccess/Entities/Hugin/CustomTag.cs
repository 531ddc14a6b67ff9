/*
 * A pair of integers, Type and Value, attached to response item lines.
 */
namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class CustomTag
    {
        public int Type { get; set; }
        public int Value { get; set; }
    }
}
