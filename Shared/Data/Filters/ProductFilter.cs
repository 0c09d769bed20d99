/*
 * Nullable type, category and supplier ids that ProductService passes into Query.
 */
namespace Shared.Data.Filters
{
	public class ProductFilter
	{
		public Guid? ProductTypeId { get; set; }
		public Guid? ProductCategoryId { get; set; }
		public Guid? SupplierId { get; set; }
	}
}
