/*
 * Base entity operations for TerminalTemplate, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ITerminalTemplateService : IBaseService<TerminalTemplate>
	{
	}
}
