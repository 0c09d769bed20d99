/*
 * Base entity operations for Product, plus single-product lookups by reference, by supplier and
 * reference, and by supplier and GTIN, a list per product type, and a paginated list that takes a
 * search text and a ProductFilter.
 */
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces
{
	public interface IProductService : IBaseService<Product>
	{
		Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null);
		Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null);
		Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null);
		Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[]? includes = null);
		Task<PaginatedResult<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string? search, ProductFilter? filter, string[]? includes = null);
	}
}
