/*
 * Data access for vehicles with a lookup by exact LicensePlate; the nullable result allows for no
 * match.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class VehicleService : BaseService<Vehicle>, IVehicleService
	{
		public VehicleService(AppDbContext context) : base(context)
		{
		}

		public Task<Vehicle?> FindByLicensePlateAsync(string licensePlate, string[]? includes = null) => FirstAsync(x => x.LicensePlate == licensePlate, includes);
	}
}
