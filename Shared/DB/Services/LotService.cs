/*
 * Reads lots through the base ListAsync with an optional LotFilter; GetUpdatedSinceAsync differs
 * only by passing its dateTime as a third argument.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class LotService : BaseService<Lot>, ILotService
	{
		public LotService(AppDbContext context) : base(context)
		{
		}

		public Task<List<Lot>> GetAllAsync(LotFilter? filter, string[]? includes = null) => ListAsync(filter, includes);

		public Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter, string[]? includes = null) => ListAsync(filter, includes, dateTime);
	}
}
