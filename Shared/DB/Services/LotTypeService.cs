/*
 * Data access for lot types, inheriting all behavior from BaseService.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class LotTypeService : BaseService<LotType>, ILotTypeService
	{
		public LotTypeService(AppDbContext context) : base(context)
		{
		}
	}
}
