/*
 * Optional handling unit criteria: type, product, lot and location ids, each nullable.
 */
namespace Shared.Data.Filters
{
	public class HandlingUnitFilter
	{
		public Guid? HandlingUnitTypeId { get; set; }
		public Guid? ProductId { get; set; }
		public Guid? LotId { get; set; }
		public Guid? LocationId { get; set; }
	}
}
