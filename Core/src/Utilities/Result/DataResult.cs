/*
 * Adds a typed payload to Result. DataResult stores Data beside Success and Message, and the
 * Success and Error subclasses fix the flag to true or false.
 */
namespace Core.Utilities.Result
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
        public SuccessDataResult(T data, string message) : base(data, true, message) { }
        public SuccessDataResult(T data) : base(data, true) { }
        /// <summary>
        /// Without data, Data is default(T), for example null for a class or 0 for int.
        /// </summary>
        public SuccessDataResult(string message) : base(default, true, message) { }
        public SuccessDataResult() : base(default, true) { }
    }

    public class ErrorDataResult<T> : DataResult<T>
    {
        public ErrorDataResult(T data, string message) : base(data, false, message) { }
        public ErrorDataResult(T data) : base(data, false) { }
        /// <summary>
        /// The first two constructors let an error still carry data.
        /// </summary>
        public ErrorDataResult(string message) : base(default, false, message) { }
        public ErrorDataResult() : base(default, false) { }
    }
}
