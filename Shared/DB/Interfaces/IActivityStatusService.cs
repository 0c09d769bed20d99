/*
 * Service contract for ActivityStatus that adds nothing to the base operations.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IActivityStatusService : IBaseService<ActivityStatus>
	{
	}
}
