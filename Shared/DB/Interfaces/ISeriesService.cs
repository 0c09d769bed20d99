/*
 * Base entity operations for Series, plus a lookup of one series by its code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ISeriesService : IBaseService<Series>
	{
		Task<Series?> FindByCodeAsync(string code, string[]? includes = null);
	}
}
