/*
 * Base entity operations for HandlingUnit, plus list and updated-since queries narrowed by a
 * HandlingUnitFilter, whose set Guid properties each restrict the matching column.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces
{
	public interface IHandlingUnitService : IBaseService<HandlingUnit>
	{
		Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter, string[]? includes = null);
		Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter, string[]? includes = null);
	}
}
