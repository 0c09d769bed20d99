/*
 * Base entity operations for HandlingUnitType, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IHandlingUnitTypeService : IBaseService<HandlingUnitType>
	{
	}
}
