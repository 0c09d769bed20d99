/*
 * Terminal screen entity with an optional name; templates link to screens.
 */
namespace Shared.Data.Entities
{
	public class TerminalScreen : BaseEntity
	{
		public string? Name { get; set; }
	}
}
