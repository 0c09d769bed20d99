/*
 * Reads mappings between products and egg sizes, either through the base ListAsync with an
 * optional filter or by a direct match on ProductId.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class ProductEggSizeMappingService : BaseService<ProductEggSizeMapping>, IProductEggSizeMappingService
	{
		public ProductEggSizeMappingService(AppDbContext context) : base(context)
		{
		}

		public Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter? filter, string[]? includes = null) => ListAsync(filter, includes);

		/// <summary>
		/// Returns every mapping for the product, which may be none.
		/// </summary>
		public Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[]? includes = null) => WhereAsync(x => x.ProductId == productId, includes);
	}
}
