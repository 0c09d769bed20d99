/*
 * Product category data access; unlike most services here, it implements no interface.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.DB.Services
{
	public class ProductCategoryService : BaseService<ProductCategory>
	{
		public ProductCategoryService(AppDbContext context) : base(context)
		{
		}
	}
}
