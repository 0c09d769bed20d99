/*
 * Data access for product types with no members beyond BaseService's.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class ProductTypeService : BaseService<ProductType>, IProductTypeService
	{
		public ProductTypeService(AppDbContext context) : base(context)
		{
		}
	}
}
