/*
 * Base entity operations for Driver, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IDriverService : IBaseService<Driver>
	{
	}
}
