/*
 * Optional From and To times plus a location id, all nullable.
 */
namespace Shared.Data.Filters
{
	public class StockHistoryFilter
	{
		public DateTime? From { get; set; }
		public DateTime? To { get; set; }
		public Guid? LocationId { get; set; }
	}
}
