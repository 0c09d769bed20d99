/*
 * Base entity operations for Terminal, plus a lookup of one terminal by its code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ITerminalService : IBaseService<Terminal>
	{
		Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null);
	}
}
