/*
 * Base entity operations for ProductType, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IProductTypeService : IBaseService<ProductType>
	{
	}
}
