/*
 * Base entity operations for Lot, plus list and updated-since queries that each take a LotFilter.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces
{
	public interface ILotService : IBaseService<Lot>
	{
		Task<List<Lot>> GetAllAsync(LotFilter? filter, string[]? includes = null);
		Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter, string[]? includes = null);
	}
}
