/*
 * Generic data access for BOM rows, plus GetByProductIdAsync, which lists every BOM with the given
 * ProductId, untracked and with the requested includes.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class BOMService : BaseService<BOM>, IBOMService
	{
		public BOMService(AppDbContext context) : base(context)
		{
		}

		public Task<List<BOM>> GetByProductIdAsync(Guid productId, string[]? includes = null) => WhereAsync(x => x.ProductId == productId, includes);
	}
}
