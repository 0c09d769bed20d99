/*
 * Binds the generic base service to EggSize, adding nothing.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.DB.Services
{
	public class EggSizeService : BaseService<EggSize>
	{
		public EggSizeService(AppDbContext context) : base(context)
		{
		}
	}
}
