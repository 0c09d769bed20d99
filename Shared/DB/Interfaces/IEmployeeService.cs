/*
 * Base entity operations for Employee, plus a lookup of one employee by its code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IEmployeeService : IBaseService<Employee>
	{
		Task<Employee?> FindByCodeAsync(string code, string[]? includes = null);
	}
}
