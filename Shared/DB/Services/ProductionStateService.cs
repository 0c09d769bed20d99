/*
 * Data access for production states, relying entirely on the inherited BaseService members.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class ProductionStateService : BaseService<ProductionState>, IProductionStateService
	{
		public ProductionStateService(AppDbContext context) : base(context)
		{
		}
	}
}
