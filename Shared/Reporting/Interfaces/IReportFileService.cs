/*
 * Stores report files and reads them by string id, by type id or by update time. Every read takes
 * an includeContent flag that defaults to false, and DeleteAsync reports its outcome as a bool.
 */
using Shared.Data.Entities;

namespace Reporting.Interfaces
{
	public interface IReportFileService
	{
		Task<List<ReportFile>> GetAllAsync(bool includeContent = false);
		Task<List<ReportFile>> GetByTypeIdAsync(string typeId, bool includeContent = false);
		Task<List<ReportFile>> GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false);
		Task<ReportFile?> FindByIdAsync(string id, bool includeContent = false);
		Task<ReportFile> AddAsync(ReportFile reportFile);
		Task<ReportFile> UpdateAsync(ReportFile reportFile);
		Task<bool> DeleteAsync(ReportFile reportFile);
	}
}
