using Newtonsoft.Json;

namespace PartnerTools.Utilities.Result
{
    /// <summary>
    /// Bir sayfa veri. Sunucu gövdesi {data, pageNumber, pageSize, totalCount} olarak okunur.
    /// </summary>
    public class PaginatedResult<T> : DataResult<T>
    {
        [JsonConstructor]
        public PaginatedResult(T data, int pageNumber, int pageSize, int totalCount) : base(data, true)
        {
            PageNumber = pageNumber;
            PageSize = pageSize;
            TotalCount = totalCount;
        }

        public PaginatedResult(string message) : base(default, false, message) { }

        public int PageNumber { get; }
        public int PageSize { get; }
        public int TotalCount { get; }
    }
}
