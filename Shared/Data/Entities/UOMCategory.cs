/*
 * UOMCategory entity with an optional name; UOM rows reference it.
 */
namespace Shared.Data.Entities
{
	public class UOMCategory : BaseEntity
	{
		public string? Name { get; set; }
	}
}
