/*
 * Data access for suppliers with a lookup by exact Code; the nullable result allows for no match.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class SupplierService : BaseService<Supplier>, ISupplierService
	{
		public SupplierService(AppDbContext context) : base(context)
		{
		}

		public Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null) => FirstAsync(x => x.Code == code, includes);
	}
}
