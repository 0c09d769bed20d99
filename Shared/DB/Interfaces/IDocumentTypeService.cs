/*
 * Base entity operations for DocumentType, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IDocumentTypeService : IBaseService<DocumentType>
	{
	}
}
