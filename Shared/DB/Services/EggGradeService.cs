/*
 * Binds the generic base service to EggGrade, adding nothing.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.DB.Services
{
	public class EggGradeService : BaseService<EggGrade>
	{
		public EggGradeService(AppDbContext context) : base(context)
		{
		}
	}
}
