/*
 * Binds the generic base service to DocumentType, adding no queries or overrides.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class DocumentTypeService : BaseService<DocumentType>, IDocumentTypeService
	{
		public DocumentTypeService(AppDbContext context) : base(context)
		{
		}
	}
}
