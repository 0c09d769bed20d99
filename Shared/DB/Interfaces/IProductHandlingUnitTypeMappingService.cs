/*
 * Base entity operations for ProductHandlingUnitTypeMapping, plus a list narrowed by a
 * ProductHandlingUnitTypeMappingFilter, with optional includes.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces
{
	public interface IProductHandlingUnitTypeMappingService : IBaseService<ProductHandlingUnitTypeMapping>
	{
		Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter, string[]? includes = null);
	}
}
