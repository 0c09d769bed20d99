/*
 * Binds the generic base service to ActivityStatus; it adds no queries and overrides nothing.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class ActivityStatusService : BaseService<ActivityStatus>, IActivityStatusService
	{
		public ActivityStatusService(AppDbContext context) : base(context)
		{
		}
	}
}
