/*
 * Read-only outcome contract: a success flag and an optional message.
 */
namespace Core.Utilities.Result
{
    public interface IResult
    {
        bool Success { get; }
        string Message { get; }
    }
}
