/*
 * Template-screen link data access from BaseService, with no service interface.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.DB.Services
{
	public class TerminalTemplateScreenService : BaseService<TerminalTemplateScreen>
	{
		public TerminalTemplateScreenService(AppDbContext context) : base(context)
		{
		}
	}
}
