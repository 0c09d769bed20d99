/*
 * Base operations for DocumentLineAllocation, plus a lookup of allocations by DocumentLineId.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IDocumentLineAllocationService : IBaseService<DocumentLineAllocation>
	{
		Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null);
	}
}
