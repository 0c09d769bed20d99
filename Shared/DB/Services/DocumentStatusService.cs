/*
 * Generic data access for DocumentStatus, plus FindByCodeAsync, which returns the first status
 * whose Code equals the given code, or null.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class DocumentStatusService : BaseService<DocumentStatus>, IDocumentStatusService
	{
		public DocumentStatusService(AppDbContext context) : base(context)
		{
		}

		public Task<DocumentStatus?> FindByCodeAsync(string code, string[]? includes = null) => FirstAsync(x => x.Code == code, includes);
	}
}
