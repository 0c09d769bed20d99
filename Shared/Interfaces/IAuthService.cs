/*
 * Login by username and password or by PIN code; both results are nullable user-and-token tuples.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces
{
	public interface IAuthService
	{
		Task<(User user, string token)?> Login(string username, string password);
		Task<(User user, string token)?> LoginWithPinCode(string pinCode);
	}
}
