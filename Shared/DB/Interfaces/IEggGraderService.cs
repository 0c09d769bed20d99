/*
 * Base entity operations for EggGrader, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IEggGraderService : IBaseService<EggGrader>
	{
	}
}
