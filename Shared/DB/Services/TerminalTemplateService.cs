/*
 * Data access for terminal templates, exposed through ITerminalTemplateService with inherited
 * BaseService members only.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class TerminalTemplateService : BaseService<TerminalTemplate>, ITerminalTemplateService
	{
		public TerminalTemplateService(AppDbContext context) : base(context)
		{
		}
	}
}
