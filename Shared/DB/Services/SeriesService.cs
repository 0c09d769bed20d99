/*
 * Data access for series, with a lookup of the first series whose Code equals the given code.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class SeriesService : BaseService<Series>, ISeriesService
	{
		public SeriesService(AppDbContext context) : base(context)
		{
		}

		public Task<Series?> FindByCodeAsync(string code, string[]? includes = null) => FirstAsync(x => x.Code == code, includes);
	}
}
