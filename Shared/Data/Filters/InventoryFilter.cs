/*
 * Optional inventory criteria by product and location id, both nullable.
 */
namespace Shared.Data.Filters
{
	public class InventoryFilter
	{
		public Guid? ProductId { get; set; }
		public Guid? LocationId { get; set; }
	}
}
