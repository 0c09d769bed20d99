/*
 * Base entity operations for LotType, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ILotTypeService : IBaseService<LotType>
	{
	}
}
