/*
 * Keeps plain passwords off saved users. AddAsync and UpdateAsync pass each user through
 * HashPassword before the base save. Lookups find a user by username or PIN code, and a separate
 * check tests whether a PIN is already taken.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class UserService : BaseService<User>, IUserService
	{
		private readonly PasswordHasher<User> _passwordHasher;

		public UserService(AppDbContext context) : base(context)
		{
			_passwordHasher = new PasswordHasher<User>();
		}

		public Task<User?> FindByUsernameAsync(string username, string[]? includes = null) => FirstAsync(x => x.Username == username, includes);

		public Task<User?> FindByPinCodeAsync(string pinCode, string[]? includes = null) => FirstAsync(x => x.PinCode == pinCode, includes);

		/// <summary>
		/// A null userId compares unequal to every Id, so any user holding the PIN counts; passing
		/// a user's own id leaves that user out, so re-saving an unchanged PIN is not reported as
		/// taken.
		/// </summary>
		public Task<bool> PinCodeExistsAsync(string pinCode, Guid? userId = null) => _dbSet.AnyAsync(x => x.PinCode == pinCode && x.Id != userId);

		public override Task<User> AddAsync(User user) => base.AddAsync(HashPassword(user));

		public override Task<User> UpdateAsync(User user) => base.UpdateAsync(HashPassword(user));

		/// <summary>
		/// Stores a given password only as its hash.
		/// </summary>
		private User HashPassword(User user)
		{
			// A null or empty Password leaves PasswordHash as supplied, Password is cleared either
			// way, and the same instance is returned.
			if (!string.IsNullOrEmpty(user.Password))
				user.PasswordHash = _passwordHasher.HashPassword(user, user.Password);
			user.Password = null;
			return user;
		}
	}
}
