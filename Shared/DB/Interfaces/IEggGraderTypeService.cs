/*
 * Base entity operations for EggGraderType, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IEggGraderTypeService : IBaseService<EggGraderType>
	{
	}
}
