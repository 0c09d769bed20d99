/*
 * Ties a quantity on a document line to an optional handling unit.
 */
namespace Shared.Data.Entities
{
	public class DocumentLineAllocation : BaseEntity
	{
		public Guid DocumentLineId { get; set; }
		public Guid? HandlingUnitId { get; set; }
		public double Quantity { get; set; }
	}
}
