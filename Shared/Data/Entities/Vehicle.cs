/*
 * Vehicle entity; VehicleService finds one by its exact LicensePlate.
 */
namespace Shared.Data.Entities
{
	public class Vehicle : BaseEntity
	{
		public string? LicensePlate { get; set; }
	}
}
