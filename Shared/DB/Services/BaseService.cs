/*
 * Generic EF Core data access for one entity type. Every read starts at Query, which is untracked,
 * applies includes and narrows by the Guid values of an optional filter object; listing, lookups,
 * paging and previous/next navigation build on it, and Order gives ordered reads a stable order
 * that ends in Id. Writes stage changes on the tracked DbSet and commit them with one
 * SaveChangesAsync per call. Subclasses add queries through the protected helpers and may override
 * AddAsync, UpdateAsync and AddOrUpdateAsync.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Services
{
	public abstract class BaseService<T> : IBaseService<T> where T : BaseEntity
	{
		/// <summary>
		/// Shared with subclasses, which use it to reach other sets and to save.
		/// </summary>
		protected readonly AppDbContext _context;
		protected readonly DbSet<T> _dbSet;

		protected BaseService(AppDbContext context)
		{
			_context = context;
			_dbSet = context.Set<T>();
		}

		public Task<List<T>> GetAllAsync(string[]? includes = null) => ListAsync(null, includes);

		public Task<T?> FindByIdAsync(Guid id, string[]? includes = null) => FirstAsync(x => x.Id == id, includes);

		/// <summary>
		/// ids becomes an IN condition when the query runs; an empty sequence gives an empty list.
		/// </summary>
		public Task<List<T>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null) => WhereAsync(x => ids.Contains(x.Id), includes);

		/// <summary>
		/// Only rows whose UpdatedAt is strictly later than dateTime, with no includes and no
		/// filter.
		/// </summary>
		public Task<List<T>> GetUpdatedSinceAsync(DateTime dateTime) => ListAsync(null, null, dateTime);

		/// <summary>
		/// No order criteria are passed, so pages follow CreatedAt, then Id.
		/// </summary>
		public Task<PaginatedResult<T>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null) => PaginateAsync(Query(includes), pageNumber, pageSize, search);

		public Task<T?> GetFirstAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null) => Order(Query(includes), orderCriteria).FirstOrDefaultAsync();

		/// <summary>
		/// Order always returns an ordered query, which EF Core needs before it can translate
		/// LastOrDefault.
		/// </summary>
		public Task<T?> GetLastAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null) => Order(Query(includes), orderCriteria).LastOrDefaultAsync();

		public Task<T?> GetNextAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null) => GetSiblingAsync(Query(includes), currentId, 1, orderCriteria);

		public Task<T?> GetPreviousAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null) => GetSiblingAsync(Query(includes), currentId, -1, orderCriteria);

		public virtual async Task<T> AddAsync(T entity)
		{
			_dbSet.Add(entity);
			await _context.SaveChangesAsync();
			return entity;
		}

		/// <summary>
		/// Update attaches the entity, which reads return detached, and marks it for saving;
		/// entities reachable from it are attached as well.
		/// </summary>
		public virtual async Task<T> UpdateAsync(T entity)
		{
			_dbSet.Update(entity);
			await _context.SaveChangesAsync();
			return entity;
		}

		public async Task<bool> DeleteAsync(T entity)
		{
			// Looks up by Id alone, so the passed instance need not be tracked; when no row exists
			// it returns false without saving.
			var stored = await _dbSet.FindAsync(entity.Id);
			if (stored is null)
				return false;

			_dbSet.Remove(stored);
			await _context.SaveChangesAsync();
			return true;
		}

		/// <summary>
		/// Example: [new A, stored B, deleted and stored C, deleted and unknown D] adds A, updates
		/// B, removes C and skips D, returning (2, 1); all changes go in the single final save.
		/// </summary>
		public async Task<(int savedCount, int deletedCount)> SaveManyAsync(List<T> entities)
		{
			int savedCount = 0, deletedCount = 0;
			foreach (var entity in entities)
			{
				if (!entity.IsDeleted)
				{
					await AddOrUpdateAsync(entity);
					savedCount++;
				}
				else if (await _dbSet.FindAsync(entity.Id) is { } stored)
				{
					_dbSet.Remove(stored);
					deletedCount++;
				}
			}
			await _context.SaveChangesAsync();
			return (savedCount, deletedCount);
		}

		/// <summary>
		/// Unlike SaveManyAsync, IsDeleted is not looked at: every entity is added or updated, and
		/// the same list is returned.
		/// </summary>
		public async Task<List<T>> SyncManyAsync(List<T> entities)
		{
			foreach (var entity in entities)
				await AddOrUpdateAsync(entity);
			await _context.SaveChangesAsync();
			return entities;
		}

		/// <summary>
		/// Chooses by a database check on Id, not by whether the key is set; it only stages the
		/// change, and the caller saves.
		/// </summary>
		protected virtual async Task AddOrUpdateAsync(T entity)
		{
			if (await _dbSet.AnyAsync(x => x.Id == entity.Id))
				_dbSet.Update(entity);
			else
				_dbSet.Add(entity);
		}

		/// <summary>
		/// The entities with the given includes, narrowed by every id that the filter holds (a property of T of the same name).
		/// </summary>
		protected IQueryable<T> Query(string[]? includes = null, object? filter = null)
		{
			// Untracked, so returned entities are detached and edits to them reach the database
			// only through the write methods.
			var query = _dbSet.AsNoTracking();
			foreach (var include in includes ?? [])
				query = query.Include(include);

			// Only properties whose current value boxes to a Guid count: a null Guid? and any
			// non-Guid property add no condition.
			foreach (var property in filter?.GetType().GetProperties() ?? [])
			{
				if (property.GetValue(filter) is not Guid value)
					continue;

				// Read through a closure so EF Core sends the id as a query parameter rather than
				// a constant.
				Guid? id = value;
				Expression<Func<Guid?>> idAccess = () => id;
				var parameter = Expression.Parameter(typeof(T), "x");
				// T must have a property of the same name, or Expression.Property throws;
				// converting to Guid? lets Guid and Guid? columns both compare with the parameter.
				var member = Expression.Convert(Expression.Property(parameter, property.Name), typeof(Guid?));
				// Each id adds its own Where, so conditions are ANDed: a filter with LocationId
				// set and LotId null narrows by LocationId only.
				query = query.Where(Expression.Lambda<Func<T, bool>>(Expression.Equal(member, idAccess.Body), parameter));
			}
			return query;
		}

		protected Task<List<T>> ListAsync(object? filter, string[]? includes, DateTime? updatedSince = null)
		{
			var query = Query(includes, filter);
			if (updatedSince is not null)
				query = query.Where(x => x.UpdatedAt > updatedSince);
			return query.ToListAsync();
		}

		protected Task<T?> FirstAsync(Expression<Func<T, bool>> predicate, string[]? includes) => Query(includes).FirstOrDefaultAsync(predicate);

		protected Task<List<T>> WhereAsync(Expression<Func<T, bool>> predicate, string[]? includes) => Query(includes).Where(predicate).ToListAsync();

		/// <summary>
		/// One page (the first is 1) of the query, narrowed to the rows whose string columns contain the search, case-insensitive.
		/// </summary>
		protected async Task<PaginatedResult<T>> PaginateAsync(IQueryable<T> query, int pageNumber, int pageSize, string? search, List<OrderCriterion<T>>? orderCriteria = null)
		{
			if (!string.IsNullOrWhiteSpace(search))
			{
				// Lowering both the term and each column makes the match case-insensitive, so a
				// search for Ab matches the value xaby.
				var term = search.ToLower();
				Expression<Func<string>> termAccess = () => term;
				var parameter = Expression.Parameter(typeof(T), "x");
				// String properties come from the EF model, so only mapped columns are searched;
				// each becomes x.P != null && x.P.ToLower().Contains(term).
				var matches = _context.Model.FindEntityType(typeof(T))!.GetProperties()
					.Where(p => p.ClrType == typeof(string))
					.Select(p => (Expression)Expression.Property(parameter, p.Name))
					.Select(m => Expression.AndAlso(Expression.NotEqual(m, Expression.Constant(null)),
						Expression.Call(Expression.Call(m, nameof(string.ToLower), null), nameof(string.Contains), null, termAccess.Body)));
				// The per-column tests are joined with OR; T needs at least one mapped string
				// property, since Aggregate without a seed throws on an empty sequence.
				query = query.Where(Expression.Lambda<Func<T, bool>>(matches.Aggregate(Expression.OrElse), parameter));
			}

			// TotalCount counts every matching row before paging; page 3 of size 20 then skips 40
			// rows and takes 20, in a second query.
			return new PaginatedResult<T>
			{
				TotalCount = await query.CountAsync(),
				Items = await Order(query, orderCriteria).Skip((pageNumber - 1) * pageSize).Take(pageSize).ToListAsync(),
				PageNumber = pageNumber,
				PageSize = pageSize
			};
		}

		/// <summary>
		/// The query ordered by the criteria, else by CreatedAt; the Id breaks ties.
		/// </summary>
		protected static IOrderedQueryable<T> Order(IQueryable<T> query, List<OrderCriterion<T>>? orderCriteria)
		{
			if (orderCriteria is not { Count: > 0 })
				return query.OrderBy(x => x.CreatedAt).ThenBy(x => x.Id);

			var ordered = orderCriteria[0].Descending ? query.OrderByDescending(orderCriteria[0].KeySelector) : query.OrderBy(orderCriteria[0].KeySelector);
			foreach (var criterion in orderCriteria.Skip(1))
				ordered = criterion.Descending ? ordered.ThenByDescending(criterion.KeySelector) : ordered.ThenBy(criterion.KeySelector);
			// Id last keeps rows with equal keys in one fixed order, so pages do not overlap and
			// sibling steps are repeatable.
			return ordered.ThenBy(x => x.Id);
		}

		/// <summary>
		/// The row that stands step places from the current one in the given order; null past either end.
		/// </summary>
		protected async Task<T?> GetSiblingAsync(IQueryable<T> query, Guid currentId, int step, List<OrderCriterion<T>>? orderCriteria)
		{
			// Every id is loaded into memory in order to find the position; with ids [a, b, c], b
			// and step 1 give c, c and step 1 give null, and an unknown id gives null.
			var ids = await Order(query, orderCriteria).Select(x => x.Id).ToListAsync();
			var index = ids.IndexOf(currentId);
			if (index < 0 || index + step < 0 || index + step >= ids.Count)
				return null;

			var id = ids[index + step];
			// A second query fetches the row, with the includes of the query that was passed in.
			return await query.FirstOrDefaultAsync(x => x.Id == id);
		}
	}
}
