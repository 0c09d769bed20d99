/*
 * Terminal template entity; terminals point to it through TerminalTemplateId.
 */
namespace Shared.Data.Entities
{
	public class TerminalTemplate : BaseEntity
	{
		public string? Name { get; set; }
	}
}
