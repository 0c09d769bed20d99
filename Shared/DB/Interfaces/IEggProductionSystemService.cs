/*
 * Base entity operations for EggProductionSystem, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IEggProductionSystemService : IBaseService<EggProductionSystem>
	{
	}
}
