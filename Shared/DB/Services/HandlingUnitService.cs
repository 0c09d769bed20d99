/*
 * Generic data access for HandlingUnit with filtered lists: every Guid property set on the
 * HandlingUnitFilter narrows the HandlingUnit column of the same name, and unset ones are ignored.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class HandlingUnitService : BaseService<HandlingUnit>, IHandlingUnitService
	{
		public HandlingUnitService(AppDbContext context) : base(context)
		{
		}

		public Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter, string[]? includes = null) => ListAsync(filter, includes);

		/// <summary>
		/// Adds an UpdatedAt strictly-after-dateTime condition on top of the filter.
		/// </summary>
		public Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter, string[]? includes = null) => ListAsync(filter, includes, dateTime);
	}
}
