/*
 * Binds the generic base service to EggGrader, adding nothing of its own.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class EggGraderService : BaseService<EggGrader>, IEggGraderService
	{
		public EggGraderService(AppDbContext context) : base(context)
		{
		}
	}
}
