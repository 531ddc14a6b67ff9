/*
 * Result that also carries a payload of type T next to the success flag and message.
 */
namespace PartnerTools.Utilities.Result
{
    public interface IDataResult<T> : IResult
    {
        T Data { get; }
    }
}
