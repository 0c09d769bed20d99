/*
 * Binds the generic base service to Driver, adding nothing of its own.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class DriverService : BaseService<Driver>, IDriverService
	{
		public DriverService(AppDbContext context) : base(context)
		{
		}
	}
}
