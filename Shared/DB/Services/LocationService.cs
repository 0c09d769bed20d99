/*
 * Answers location queries about egg production and stock. Each stock query first loads every
 * stock level from the inventory service and collects the distinct location ids they name. It then
 * asks the database only for locations among those ids that also pass a building predicate, so a
 * location that appears in no stock level is never returned.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Services
{
	public class LocationService : BaseService<Location>, ILocationService
	{
		private readonly IInventoryService _inventoryService;

		public LocationService(AppDbContext context, IInventoryService inventoryService) : base(context)
		{
			_inventoryService = inventoryService;
		}

		public Task<List<Location>> GetWithEggProductionAsync(string[]? includes = null) => WhereAsync(x => x.EggProductionSystemId != null, includes);

		public Task<List<Location>> GetWithEggProductionInBuildingAsync(Guid buildingId, string[]? includes = null) => WhereAsync(x => x.EggProductionSystemId != null && x.BuildingId == buildingId, includes);

		public Task<List<Location>> GetWithStockAsync(string[]? includes = null) => GetWithStockAsync(x => true, includes);

		public Task<List<Location>> GetWithStockInBuildingAsync(Guid buildingId, string[]? includes = null) => GetWithStockAsync(x => x.BuildingId == buildingId, includes);

		/// <summary>
		/// With EF Core's default C# null semantics, locations whose BuildingId is null also count
		/// as outside the building.
		/// </summary>
		public Task<List<Location>> GetWithStockNotInBuildingAsync(Guid buildingId, string[]? includes = null) => GetWithStockAsync(x => x.BuildingId != buildingId, includes);

		private async Task<List<Location>> GetWithStockAsync(Expression<Func<Location, bool>> predicate, string[]? includes)
		{
			// OfType<Guid> drops null LocationIds, so levels at A, A, null and B give ids [A, B];
			// with no stock levels the list is empty and no location matches.
			var ids = (await _inventoryService.GetStockLevelsAsync()).Select(s => s.LocationId).OfType<Guid>().Distinct().ToList();
			// The in-memory id list is sent to the database as part of the query, while includes
			// and the caller's predicate shape the rest of it.
			return await Query(includes).Where(predicate).Where(x => ids.Contains(x.Id)).ToListAsync();
		}
	}
}
