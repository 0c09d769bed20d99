/*
 * Data access for LocationType records; every operation comes unchanged from BaseService.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class LocationTypeService : BaseService<LocationType>, ILocationTypeService
	{
		public LocationTypeService(AppDbContext context) : base(context)
		{
		}
	}
}
