/*
 * Base entity operations for UOM, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IUOMService : IBaseService<UOM>
	{
	}
}
