/*
 * Lists product and handling unit type mappings through the base ListAsync, passing an optional
 * filter on product or handling unit type id.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class ProductHandlingUnitTypeMappingService : BaseService<ProductHandlingUnitTypeMapping>, IProductHandlingUnitTypeMappingService
	{
		public ProductHandlingUnitTypeMappingService(AppDbContext context) : base(context)
		{
		}

		public Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter, string[]? includes = null) => ListAsync(filter, includes);
	}
}
