/*
 * Exercises sign-in, password hashing, pin code lookup and the company record through hub calls,
 * with a second connection listening for broadcasts where a test checks them. A sign-in returns a
 * user and token pair on success, or null on failure.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Shared.Data.Entities;

namespace Server.Tests
{
	public class UserTests : HubTest
	{
		[Fact]
		public async Task A_user_signs_in_with_password_or_pin_code_and_gets_a_new_token_each_time()
		{
			var user = await Call<User>("User_AddAsync", new User { Username = "ana", Password = "secret", PinCode = "1234" });

			// The results are nullable tuples; null stands for a wrong password, an unknown
			// username or an unknown pin code.
			var first = await Call<(User user, string token)?>("Auth_Login", "ana", "secret");
			var second = await Call<(User user, string token)?>("Auth_LoginWithPinCode", "1234");
			Assert.Equal(user.Id, first?.user.Id);
			Assert.Equal(user.Id, second?.user.Id);
			Assert.NotEmpty(first!.Value.token);
			// Two sign-ins of the same user give different tokens.
			Assert.NotEqual(first.Value.token, second!.Value.token);
			Assert.Null(await Call<(User, string)?>("Auth_Login", "ana", "wrong"));
			Assert.Null(await Call<(User, string)?>("Auth_Login", "bob", "secret"));
			Assert.Null(await Call<(User, string)?>("Auth_LoginWithPinCode", "9999"));
		}

		[Fact]
		public async Task A_password_is_stored_and_sent_only_as_its_hash()
		{
			var other = await ConnectAsync();
			var created = Hear(other, "User_Created", typeof(User));
			var user = await Call<User>("User_AddAsync", new User { Username = "ana", Password = "secret" });
			// The broadcast copy of the new user carries no plain Password, and the stored
			// PasswordHash does not contain the plain text.
			Assert.Null(((User)(await created)[0]!).Password);
			var stored = (await Call<User?>("User_FindByUsernameAsync", "ana", null))!;
			Assert.DoesNotContain("secret", stored.PasswordHash);

			// Saving the user as it was read back keeps the old password valid; setting Password
			// before saving replaces it, so only the new one signs in.
			await Call<User>("User_UpdateAsync", stored);
			Assert.NotNull(await Call<(User, string)?>("Auth_Login", "ana", "secret"));
			stored.Password = "changed";
			await Call<User>("User_UpdateAsync", stored);
			Assert.Null(await Call<(User, string)?>("Auth_Login", "ana", "secret"));
			Assert.NotNull(await Call<(User, string)?>("Auth_Login", "ana", "changed"));
			await other.DisposeAsync();
		}

		[Fact]
		public async Task A_pin_code_exists_when_a_user_other_than_the_given_one_holds_it()
		{
			var user = await Call<User>("User_AddAsync", new User { Username = "ana", PinCode = "1234" });

			// The second argument is the user to leave out: the holder's own id gives false, any
			// other id or null gives true, and a code nobody holds gives false.
			Assert.False(await Call<bool>("User_PinCodeExistsAsync", "1234", user.Id));
			Assert.True(await Call<bool>("User_PinCodeExistsAsync", "1234", Guid.NewGuid()));
			Assert.True(await Call<bool>("User_PinCodeExistsAsync", "1234", null));
			Assert.False(await Call<bool>("User_PinCodeExistsAsync", "4321", null));
			Assert.Equal(user.Id, (await Call<User?>("User_FindByPinCodeAsync", "1234", null))?.Id);
		}

		[Fact]
		public async Task The_company_is_stored_empty_when_first_read_and_keeps_what_is_saved()
		{
			var other = await ConnectAsync();
			var updated = Hear(other, "Company_Updated", typeof(Company));
			// The first read creates the company with a null Name, and a second read returns the
			// same Id rather than creating another.
			var company = await Call<Company>("Company_GetAsync");
			Assert.Null(company.Name);
			Assert.Equal(company.Id, (await Call<Company>("Company_GetAsync")).Id);

			company.Name = "Quinta";
			await Call<Company>("Company_UpdateAsync", company);
			Assert.Equal("Quinta", (await Call<Company>("Company_GetAsync")).Name);
			// The other connection receives the saved company, with its new Name, in its
			// Company_Updated broadcast.
			Assert.Equal("Quinta", ((Company)(await updated)[0]!).Name);
			await other.DisposeAsync();
		}
	}
}
