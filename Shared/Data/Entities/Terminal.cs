/*
 * Terminal entity with code, name and an optional terminal template id.
 */
namespace Shared.Data.Entities
{
	public class Terminal : BaseEntity
	{
		public string? Code { get; set; }
		public string? Name { get; set; }
		public Guid? TerminalTemplateId { get; set; }
	}
}
