/*
 * Location with optional type, building and egg production system ids; LocationService filters on
 * the last two.
 */
namespace Shared.Data.Entities
{
	public class Location : BaseEntity
	{
		public string? Code { get; set; }
		public string? Name { get; set; }
		public Guid? LocationTypeId { get; set; }
		public Guid? BuildingId { get; set; }
		public Guid? EggProductionSystemId { get; set; }
	}
}
