/*
 * UOM data access with every operation inherited from BaseService.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class UOMService : BaseService<UOM>, IUOMService
	{
		public UOMService(AppDbContext context) : base(context)
		{
		}
	}
}
