/*
 * Product type entity; ProductService lists the products of one type by its id.
 */
namespace Shared.Data.Entities
{
	public class ProductType : BaseEntity
	{
		public string? Name { get; set; }
	}
}
