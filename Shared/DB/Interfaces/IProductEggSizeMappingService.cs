/*
 * Base entity operations for ProductEggSizeMapping, plus a list narrowed by a
 * ProductEggSizeMappingFilter and a list of the mappings of one product.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces
{
	public interface IProductEggSizeMappingService : IBaseService<ProductEggSizeMapping>
	{
		Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter? filter, string[]? includes = null);
		Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[]? includes = null);
	}
}
