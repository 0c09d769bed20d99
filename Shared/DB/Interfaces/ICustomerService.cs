/*
 * Adds to the base Customer operations lookups by code and by VAT number, and GetPaginated2Async,
 * which takes order criteria that the base GetPaginatedAsync lacks.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ICustomerService : IBaseService<Customer>
	{
		Task<Customer?> FindByCodeAsync(string code, string[]? includes = null);
		Task<Customer?> FindByVatNumberAsync(string vatNumber, string[]? includes = null);
		Task<PaginatedResult<Customer>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null);
	}
}
