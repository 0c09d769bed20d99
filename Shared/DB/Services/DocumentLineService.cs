/*
 * Generic data access for DocumentLine, plus a list of every line whose DocumentId matches the
 * given document, read untracked with includes.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class DocumentLineService : BaseService<DocumentLine>, IDocumentLineService
	{
		public DocumentLineService(AppDbContext context) : base(context)
		{
		}

		public Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null) => WhereAsync(x => x.DocumentId == documentId, includes);
	}
}
