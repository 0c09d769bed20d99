/*
 * Holds one page of items with the total count, page number and page size; Items starts empty.
 */
namespace Shared.Common
{
	public class PaginatedResult<T>
	{
		public List<T> Items { get; set; } = [];
		public int TotalCount { get; set; }
		public int PageNumber { get; set; }
		public int PageSize { get; set; }
	}
}
