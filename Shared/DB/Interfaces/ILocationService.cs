/*
 * Base entity operations for Location, plus five list queries, three of which take a building id;
 * each accepts optional navigation includes to load with the locations.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ILocationService : IBaseService<Location>
	{
		Task<List<Location>> GetWithEggProductionAsync(string[]? includes = null);
		Task<List<Location>> GetWithEggProductionInBuildingAsync(Guid buildingId, string[]? includes = null);
		Task<List<Location>> GetWithStockAsync(string[]? includes = null);
		Task<List<Location>> GetWithStockInBuildingAsync(Guid buildingId, string[]? includes = null);
		Task<List<Location>> GetWithStockNotInBuildingAsync(Guid buildingId, string[]? includes = null);
	}
}
