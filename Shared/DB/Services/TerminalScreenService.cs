/*
 * Data access for terminal screens; everything beyond construction is inherited from BaseService.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class TerminalScreenService : BaseService<TerminalScreen>, ITerminalScreenService
	{
		public TerminalScreenService(AppDbContext context) : base(context)
		{
		}
	}
}
