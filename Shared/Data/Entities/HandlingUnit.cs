/*
 * Handling unit with optional type, product, lot and location ids and a double quantity.
 */
namespace Shared.Data.Entities
{
	public class HandlingUnit : BaseEntity
	{
		public Guid? HandlingUnitTypeId { get; set; }
		public Guid? ProductId { get; set; }
		public Guid? LotId { get; set; }
		public Guid? LocationId { get; set; }
		public double Quantity { get; set; }
	}
}
