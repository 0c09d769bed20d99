/*
 * Base entity operations for TerminalScreen, with no members of its own.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ITerminalScreenService : IBaseService<TerminalScreen>
	{
	}
}
