/*
 * Binds the generic base service to HandlingUnitType, adding no queries or overrides of its own.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class HandlingUnitTypeService : BaseService<HandlingUnitType>, IHandlingUnitTypeService
	{
		public HandlingUnitTypeService(AppDbContext context) : base(context)
		{
		}
	}
}
