using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.DB.Services
{
	public class CompanyService : BaseService<Company>
	{
		public CompanyService(AppDbContext context) : base(context)
		{
		}

		/// <summary>
		/// The one company row; an empty one is stored when none exists yet.
		/// </summary>
		public async Task<Company> GetAsync()
		{
			var company = await Query().FirstOrDefaultAsync();
			return company ?? await AddAsync(new Company());
		}
	}
}
