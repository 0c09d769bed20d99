/*
 * Generic data access for Country, plus a lookup of the first country whose Iso2 equals the given
 * code, or null.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.DB.Services
{
	public class CountryService : BaseService<Country>
	{
		public CountryService(AppDbContext context) : base(context)
		{
		}

		public Task<Country?> FindByIso2Async(string iso2, string[]? includes = null) => FirstAsync(x => x.Iso2 == iso2, includes);
	}
}
