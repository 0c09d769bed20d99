/*
 * Base entity operations for LocationType, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ILocationTypeService : IBaseService<LocationType>
	{
	}
}
