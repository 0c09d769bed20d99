/*
 * Binds the generic base service to EggProductionSystem, adding no queries or overrides of its
 * own.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class EggProductionSystemService : BaseService<EggProductionSystem>, IEggProductionSystemService
	{
		public EggProductionSystemService(AppDbContext context) : base(context)
		{
		}
	}
}
