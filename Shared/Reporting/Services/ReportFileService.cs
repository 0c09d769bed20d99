/*
 * Stores and reads report files through the database context. Every read goes through Query, which
 * filters, skips change tracking and projects into new ReportFile objects whose Content stays null
 * unless includeContent is true. Each add or update stamps UpdatedAt with the current UTC time
 * before saving.
 */
using Microsoft.EntityFrameworkCore;
using Reporting.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using System.Linq.Expressions;

namespace Reporting.Services
{
	public class ReportFileService : IReportFileService
	{
		private readonly AppDbContext _context;

		public ReportFileService(AppDbContext context)
		{
			_context = context;
		}

		public Task<List<ReportFile>> GetAllAsync(bool includeContent = false) => Query(x => true, includeContent).ToListAsync();

		public Task<List<ReportFile>> GetByTypeIdAsync(string typeId, bool includeContent = false) => Query(x => x.TypeId == typeId, includeContent).ToListAsync();

		/// <summary>
		/// Strictly later: a file stamped exactly at dateTime is left out.
		/// </summary>
		public Task<List<ReportFile>> GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false) => Query(x => x.UpdatedAt > dateTime, includeContent).ToListAsync();

		/// <summary>
		/// Null when no file has the id.
		/// </summary>
		public Task<ReportFile?> FindByIdAsync(string id, bool includeContent = false) => Query(x => x.Id == id, includeContent).FirstOrDefaultAsync();

		public async Task<ReportFile> AddAsync(ReportFile reportFile)
		{
			// Overwrites whatever UpdatedAt the caller set, so GetUpdatedSinceAsync sees this
			// write.
			reportFile.UpdatedAt = DateTime.UtcNow;
			_context.ReportFiles.Add(reportFile);
			await _context.SaveChangesAsync();
			return reportFile;
		}

		public async Task<ReportFile> UpdateAsync(ReportFile reportFile)
		{
			reportFile.UpdatedAt = DateTime.UtcNow;
			_context.ReportFiles.Update(reportFile);
			await _context.SaveChangesAsync();
			return reportFile;
		}

		public async Task<bool> DeleteAsync(ReportFile reportFile)
		{
			// Looks the row up by Id instead of removing the passed object, so a projected or
			// detached instance still deletes the stored row; an unknown Id answers false without
			// saving.
			var stored = await _context.ReportFiles.FindAsync(reportFile.Id);
			if (stored is null)
				return false;

			_context.ReportFiles.Remove(stored);
			await _context.SaveChangesAsync();
			return true;
		}

		/// <summary>
		/// The matching report files; their Content only when asked for.
		/// </summary>
		private IQueryable<ReportFile> Query(Expression<Func<ReportFile, bool>> predicate, bool includeContent)
			=> _context.ReportFiles.AsNoTracking().Where(predicate).Select(x => new ReportFile
			{
				Id = x.Id,
				TypeId = x.TypeId,
				Name = x.Name,
				Content = includeContent ? x.Content : null,
				UpdatedAt = x.UpdatedAt
			});
	}
}
