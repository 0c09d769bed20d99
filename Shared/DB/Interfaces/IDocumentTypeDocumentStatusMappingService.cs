/*
 * Base entity operations for DocumentTypeDocumentStatusMapping, plus a list of every mapping of
 * one document type.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IDocumentTypeDocumentStatusMappingService : IBaseService<DocumentTypeDocumentStatusMapping>
	{
		Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null);
	}
}
