/*
 * Base operations for BOM, plus a lookup of rows by product id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IBOMService : IBaseService<BOM>
	{
		Task<List<BOM>> GetByProductIdAsync(Guid productId, string[]? includes = null);
	}
}
