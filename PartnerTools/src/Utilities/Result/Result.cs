/*
 * Holds a success flag and an optional message, both fixed at construction. The flag-only
 * constructor leaves Message null, which is what SuccessResult uses.
 */
namespace PartnerTools.Utilities.Result
{
    public class Result : IResult
    {
        /// <summary>
        /// Chains to the flag-only constructor first and then sets the message.
        /// </summary>
        public Result(bool success, string message) : this(success)
        {
            Message = message;
        }

        public Result(bool success)
        {
            Success = success;
        }

        public bool Success { get; }
        public string Message { get; }
    }

    public class SuccessResult : Result
    {
        public SuccessResult() : base(true) { }
    }

    public class ErrorResult : Result
    {
        public ErrorResult(string message) : base(false, message) { }
    }
}
