/*
 * Data access for terminals with a lookup by exact Code; the nullable result allows for no match.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class TerminalService : BaseService<Terminal>, ITerminalService
	{
		public TerminalService(AppDbContext context) : base(context)
		{
		}

		public Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null) => FirstAsync(x => x.Code == code, includes);
	}
}
