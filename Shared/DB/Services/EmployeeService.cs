/*
 * Generic data access for Employee, plus FindByCodeAsync, which returns the first employee whose
 * Code matches, or null.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class EmployeeService : BaseService<Employee>, IEmployeeService
	{
		public EmployeeService(AppDbContext context) : base(context)
		{
		}

		public Task<Employee?> FindByCodeAsync(string code, string[]? includes = null) => FirstAsync(x => x.Code == code, includes);
	}
}
