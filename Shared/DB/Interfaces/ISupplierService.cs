/*
 * Base entity operations for Supplier, plus a lookup of one supplier by its code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface ISupplierService : IBaseService<Supplier>
	{
		Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null);
	}
}
