/*
 * A Result that also carries a value. SuccessDataResult marks success and keeps the data.
 * ErrorDataResult leaves Data at its type default and can also set a message.
 */
namespace PartnerTools.Utilities.Result
{
    public class DataResult<T> : Result, IDataResult<T>
    {
        public DataResult(T data, bool success, string message) : base(success, message)
        {
            Data = data;
        }

        public DataResult(T data, bool success) : base(success)
        {
            Data = data;
        }

        public T Data { get; }
    }

    public class SuccessDataResult<T> : DataResult<T>
    {
        public SuccessDataResult(T data) : base(data, true) { }
    }

    public class ErrorDataResult<T> : DataResult<T>
    {
        /// <summary>
        /// default means null for reference types and zero for numeric types.
        /// </summary>
        public ErrorDataResult(string message) : base(default, false, message) { }
        public ErrorDataResult() : base(default, false) { }
    }
}
