/*
 * Data access for UOMCategory records using only what BaseService provides.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class UOMCategoryService : BaseService<UOMCategory>, IUOMCategoryService
	{
		public UOMCategoryService(AppDbContext context) : base(context)
		{
		}
	}
}
