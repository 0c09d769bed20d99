/*
 * Links a product to a component product with a double quantity.
 */
namespace Shared.Data.Entities
{
	public class BOM : BaseEntity
	{
		public Guid ProductId { get; set; }
		public Guid ComponentProductId { get; set; }
		public double Quantity { get; set; }
	}
}
