/*
 * Generic data access for DocumentTypeDocumentStatusMapping rows, plus a list of every mapping for
 * one document type; InventoryService reads these rows' MovesIncoming and MovesOutgoing flags.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class DocumentTypeDocumentStatusMappingService : BaseService<DocumentTypeDocumentStatusMapping>, IDocumentTypeDocumentStatusMappingService
	{
		public DocumentTypeDocumentStatusMappingService(AppDbContext context) : base(context)
		{
		}

		public Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null) => WhereAsync(x => x.DocumentTypeId == documentTypeId, includes);
	}
}
