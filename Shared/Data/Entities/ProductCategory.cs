/*
 * Product category entity; products reference it through ProductCategoryId.
 */
namespace Shared.Data.Entities
{
	public class ProductCategory : BaseEntity
	{
		public string? Name { get; set; }
	}
}
