/*
 * Binds the generic base service to EggGraderType, adding no queries or overrides.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class EggGraderTypeService : BaseService<EggGraderType>, IEggGraderTypeService
	{
		public EggGraderTypeService(AppDbContext context) : base(context)
		{
		}
	}
}
