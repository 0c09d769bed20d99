/*
 * Base entity operations for ProductionState, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IProductionStateService : IBaseService<ProductionState>
	{
	}
}
