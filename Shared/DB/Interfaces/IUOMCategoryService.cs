/*
 * Base entity operations for UOMCategory, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IUOMCategoryService : IBaseService<UOMCategory>
	{
	}
}
