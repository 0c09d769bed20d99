/*
 * Looks up products by their own reference, by a supplier's reference or GTIN, or by product type,
 * and pages them. Both supplier lookups also match the supplier id, so equal references or GTINs
 * from different suppliers do not clash.
 */
using Shared.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class ProductService : BaseService<Product>, IProductService
	{
		public ProductService(AppDbContext context) : base(context)
		{
		}

		public Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null) => FirstAsync(x => x.SupplierId == supplierId && x.SupplierReference == reference, includes);

		public Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null) => FirstAsync(x => x.SupplierId == supplierId && x.GTIN == gtin, includes);

		public Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null) => FirstAsync(x => x.Reference == reference, includes);

		public Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[]? includes = null) => WhereAsync(x => x.ProductTypeId == productTypeId, includes);

		/// <summary>
		/// The filter goes into the base query, while the search text and page values go to
		/// PaginateAsync.
		/// </summary>
		public Task<PaginatedResult<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string? search, ProductFilter? filter, string[]? includes = null) => PaginateAsync(Query(includes, filter), pageNumber, pageSize, search);
	}
}
