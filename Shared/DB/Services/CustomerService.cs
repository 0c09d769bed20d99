/*
 * Generic data access for Customer, plus lookups by Code and by VatNumber, each giving the first
 * match or null, and a paginated list with caller-chosen ordering.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class CustomerService : BaseService<Customer>, ICustomerService
	{
		public CustomerService(AppDbContext context) : base(context)
		{
		}

		public Task<Customer?> FindByCodeAsync(string code, string[]? includes = null) => FirstAsync(x => x.Code == code, includes);

		public Task<Customer?> FindByVatNumberAsync(string vatNumber, string[]? includes = null) => FirstAsync(x => x.VatNumber == vatNumber, includes);

		/// <summary>
		/// Unlike the base GetPaginatedAsync, this passes order criteria through to PaginateAsync;
		/// with none, rows follow CreatedAt, then Id.
		/// </summary>
		public Task<PaginatedResult<Customer>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null) => PaginateAsync(Query(includes), pageNumber, pageSize, search, orderCriteria);
	}
}
