/*
 * Base entity operations for Vehicle, plus a lookup of one vehicle by its license plate.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IVehicleService : IBaseService<Vehicle>
	{
		Task<Vehicle?> FindByLicensePlateAsync(string licensePlate, string[]? includes = null);
	}
}
