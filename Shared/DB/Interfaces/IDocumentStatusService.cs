/*
 * Base entity operations for DocumentStatus, plus a lookup of one status by its code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IDocumentStatusService : IBaseService<DocumentStatus>
	{
		Task<DocumentStatus?> FindByCodeAsync(string code, string[]? includes = null);
	}
}
