/*
 * One product line of a document, with an optional lot and a quantity.
 */
namespace Shared.Data.Entities
{
	public class DocumentLine : BaseEntity
	{
		public Guid DocumentId { get; set; }
		public Guid ProductId { get; set; }
		public Guid? LotId { get; set; }
		public double Quantity { get; set; }
	}
}
