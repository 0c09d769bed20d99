/*
 * User login record; Password is not mapped, and UserService turns it into PasswordHash on add and
 * update.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Shared.Data.Entities
{
	public class User : BaseEntity
	{
		public string? Username { get; set; }
		public string? PasswordHash { get; set; }
		[NotMapped]
		public string? Password { get; set; }
		public string? PinCode { get; set; }
	}
}
