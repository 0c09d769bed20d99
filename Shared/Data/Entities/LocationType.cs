/*
 * Location type entity; locations point to it through LocationTypeId.
 */
namespace Shared.Data.Entities
{
	public class LocationType : BaseEntity
	{
		public string? Name { get; set; }
	}
}
