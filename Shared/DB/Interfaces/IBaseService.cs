/*
 * Declares the data operations shared by the entity services over a BaseEntity type. They read all
 * rows, rows by id or ids, rows updated since a time, and one page with optional search. Under
 * optional order criteria they fetch the first, last, next or previous row. They also add, update,
 * delete, batch save and sync. Program registers only non-generic interfaces, so services are
 * reached through derived interfaces such as ICustomerService.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IBaseService<T> where T : BaseEntity
	{
		Task<List<T>> GetAllAsync(string[]? includes = null);
		Task<T?> FindByIdAsync(Guid id, string[]? includes = null);
		Task<List<T>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);
		Task<List<T>> GetUpdatedSinceAsync(DateTime dateTime);
		Task<PaginatedResult<T>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
		Task<T?> GetFirstAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null);
		Task<T?> GetLastAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null);
		Task<T?> GetNextAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null);
		Task<T?> GetPreviousAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null);
		Task<T> AddAsync(T entity);
		Task<T> UpdateAsync(T entity);
		Task<bool> DeleteAsync(T entity);
		Task<(int savedCount, int deletedCount)> SaveManyAsync(List<T> entities);
		Task<List<T>> SyncManyAsync(List<T> entities);
	}
}
