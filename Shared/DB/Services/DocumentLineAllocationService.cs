/*
 * Generic data access for DocumentLineAllocation, plus a list of every allocation whose
 * DocumentLineId matches the given line, read untracked with the requested includes.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class DocumentLineAllocationService : BaseService<DocumentLineAllocation>, IDocumentLineAllocationService
	{
		public DocumentLineAllocationService(AppDbContext context) : base(context)
		{
		}

		public Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null) => WhereAsync(x => x.DocumentLineId == documentLineId, includes);
	}
}
