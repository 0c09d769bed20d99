/*
 * Base entity operations for EggGraderProductionSystemMapping, plus a list of every mapping of one
 * egg grader.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IEggGraderProductionSystemMappingService : IBaseService<EggGraderProductionSystemMapping>
	{
		Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
	}
}
