/*
 * Checks credentials through the user service and, on success, pairs the user with a newly
 * generated random token; a failed check answers null.
 */
using Microsoft.AspNetCore.Identity;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Interfaces;
using System.Security.Cryptography;

namespace Shared.Services
{
	public class AuthService : IAuthService
	{
		private readonly IUserService _userService;
		private readonly PasswordHasher<User> _passwordHasher;

		public AuthService(IUserService userService)
		{
			_userService = userService;
			_passwordHasher = new PasswordHasher<User>();
		}

		public async Task<(User user, string token)?> Login(string username, string password)
		{
			var user = await _userService.FindByUsernameAsync(username);
			// A user with no stored hash can never log in by password; only Failed is rejected, so
			// a result asking for a rehash still logs in.
			if (user?.PasswordHash is null || _passwordHasher.VerifyHashedPassword(user, user.PasswordHash, password) == PasswordVerificationResult.Failed)
				return null;
			return (user, NewToken());
		}

		public async Task<(User user, string token)?> LoginWithPinCode(string pinCode)
		{
			var user = await _userService.FindByPinCodeAsync(pinCode);
			return user is null ? null : (user, NewToken());
		}

		/// <summary>
		/// 32 cryptographically random bytes, which base64 turns into a 44-character string.
		/// </summary>
		private static string NewToken() => Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
	}
}
