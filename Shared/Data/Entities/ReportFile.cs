/*
 * Report file with a string Id; not a BaseEntity, so AppDbContext's save stamping skips it.
 */
namespace Shared.Data.Entities
{
	public class ReportFile
	{
		public string Id { get; set; } = string.Empty;
		public string? TypeId { get; set; }
		public string? Name { get; set; }
		public byte[]? Content { get; set; }
		public DateTime UpdatedAt { get; set; }
	}
}
