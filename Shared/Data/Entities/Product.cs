/*
 * Product with its own Reference, optional type, category and supplier ids, and the supplier's
 * reference and GTIN that ProductService lookups match on.
 */
namespace Shared.Data.Entities
{
	public class Product : BaseEntity
	{
		public string? Reference { get; set; }
		public string? Name { get; set; }
		public Guid? ProductTypeId { get; set; }
		public Guid? ProductCategoryId { get; set; }
		public Guid? SupplierId { get; set; }
		public string? SupplierReference { get; set; }
		public string? GTIN { get; set; }
	}
}
