/*
 * Generic data access for EggGraderProductionSystemMapping, plus a list of every mapping whose
 * EggGraderId matches the given grader, read untracked with the requested includes.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class EggGraderProductionSystemMappingService : BaseService<EggGraderProductionSystemMapping>, IEggGraderProductionSystemMappingService
	{
		public EggGraderProductionSystemMappingService(AppDbContext context) : base(context)
		{
		}

		public Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null) => WhereAsync(x => x.EggGraderId == eggGraderId, includes);
	}
}
