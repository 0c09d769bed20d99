/*
 * Base operations for DocumentLine, plus the lines of one document by DocumentId.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IDocumentLineService : IBaseService<DocumentLine>
	{
		Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null);
	}
}
