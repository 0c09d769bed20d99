/*
 * Runs the customer calls of the hub over a live connection: adding and broadcasting, paging and
 * case-insensitive search, first/next/previous/last walking, lookups by code and VAT number,
 * saving many with deletions, updated-since lists and deleting. Rows come either from the hub's
 * add call or from Arrange writing straight to the database.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Server.Tests
{
	public class CustomerTests : HubTest
	{
		[Fact]
		public async Task Customers_are_added_paged_walked_found_and_saved_while_others_hear_of_it()
		{
			var other = await ConnectAsync();
			// Listens before adding so the broadcast cannot be missed; the task keeps the first
			// Customer_Created heard, which is C1's.
			var created = Hear(other, "Customer_Created", typeof(Customer));

			var alpha = await Call<Customer>("Customer_AddAsync", new Customer { Code = "C1", Name = "Alpha Farm", VatNumber = "PT111" });
			var beta = await Call<Customer>("Customer_AddAsync", new Customer { Code = "C2", Name = "Beta Eggs", VatNumber = "PT222" });
			Assert.Equal("C1", ((Customer)(await created)[0]!).Code);

			// Page 1 of size 10 with search "BETA": only "Beta Eggs" matches, whatever the case.
			var page = await Call<PaginatedResult<Customer>>("Customer_GetPaginatedAsync", 1, 10, "BETA", null);
			Assert.Equal(beta.Id, Assert.Single(page.Items).Id);
			Assert.Equal(alpha.Id, (await Call<Customer>("Customer_GetFirstAsync", null, null)).Id);
			Assert.Equal(beta.Id, (await Call<Customer>("Customer_GetNextAsync", alpha.Id, null, null)).Id);
			Assert.Equal(beta.Id, (await Call<Customer>("Customer_GetLastAsync", null, null)).Id);
			Assert.Equal(beta.Id, (await Call<Customer>("Customer_FindByCodeAsync", "C2", null)).Id);
			Assert.Equal(alpha.Id, (await Call<Customer>("Customer_FindByVatNumberAsync", "PT111", null)).Id);

			alpha.IsDeleted = true;
			// alpha is marked deleted, so it is the one deletion; beta and the new C3 are the two
			// saves.
			var counts = await Call<(int savedCount, int deletedCount)>("Customer_SaveManyAsync", new List<Customer> { alpha, beta, new() { Code = "C3" } });
			Assert.Equal((2, 1), counts);
			await other.DisposeAsync();
		}

		[Fact]
		public async Task Pages_count_from_one_and_the_search_matches_any_text_column_whatever_its_case()
		{
			foreach (var customer in new[] { new Customer { Name = "Alpha", VatNumber = "PT100" }, new Customer { Name = "Beta", VatNumber = "pt200" }, new Customer { Name = "Gamma" } })
				await Arrange(customer);

			// Three rows, two per page: page 2 holds only the third, while TotalCount still counts
			// all three.
			var second = await Call<PaginatedResult<Customer>>("Customer_GetPaginatedAsync", 2, 2, null, null);
			Assert.Equal((3, 2, 2), (second.TotalCount, second.PageNumber, second.PageSize));
			Assert.Equal("Gamma", Assert.Single(second.Items).Name);

			// "Pt" hits VatNumber "PT100" and "pt200"; Gamma has no VAT number and its name lacks
			// "pt", so it drops out.
			var found = await Call<PaginatedResult<Customer>>("Customer_GetPaginatedAsync", 1, 10, "Pt", null);
			Assert.Equal(["Alpha", "Beta"], found.Items.Select(c => c.Name));
			Assert.Equal(2, found.TotalCount);

			// Name descending gives Gamma, Beta, Alpha; a page of two keeps Gamma and Beta.
			var ordered = await Call<PaginatedResult<Customer>>("Customer_GetPaginated2Async", 1, 2, null, new List<SerializableOrderCriterion> { new() { PropertyName = "Name", Descending = true } }, null);
			Assert.Equal(["Gamma", "Beta"], ordered.Items.Select(c => c.Name));
		}

		[Fact]
		public async Task Next_and_previous_follow_the_order_of_creation_and_stop_at_both_ends()
		{
			Customer first = new() { Name = "First" }, second = new() { Name = "Second" };
			await Arrange(first);
			await Arrange(second);

			Assert.Null(await Call<Customer?>("Customer_GetPreviousAsync", first.Id, null, null));
			Assert.Equal(second.Id, (await Call<Customer?>("Customer_GetNextAsync", first.Id, null, null))?.Id);
			Assert.Equal(first.Id, (await Call<Customer?>("Customer_GetPreviousAsync", second.Id, null, null))?.Id);
			Assert.Null(await Call<Customer?>("Customer_GetNextAsync", second.Id, null, null));
			// An id that isn't stored has no next row either.
			Assert.Null(await Call<Customer?>("Customer_GetNextAsync", Guid.NewGuid(), null, null));
		}

		[Fact]
		public async Task Updated_since_lists_the_rows_added_or_changed_after_the_time_and_keeps_their_creation()
		{
			var old = new Customer { Name = "Old" };
			await Arrange(old);
			// Taken between the two inserts, so only New is later than it.
			var since = DateTime.UtcNow;
			await Arrange(new Customer { Name = "New" });
			Assert.Equal(["New"], (await Call<List<Customer>>("Customer_GetUpdatedSinceAsync", since)).Select(c => c.Name));

			var stored = (await Call<Customer?>("Customer_FindByIdAsync", old.Id, null))!;
			// The update carries only Id and Name; the later check shows the stored CreatedAt
			// survives it.
			await Call<Customer>("Customer_UpdateAsync", new Customer { Id = old.Id, Name = "Changed" });
			var changed = (await Call<List<Customer>>("Customer_GetUpdatedSinceAsync", since)).Single(c => c.Id == old.Id);
			Assert.Equal("Changed", changed.Name);
			Assert.Equal(stored.CreatedAt, (await Call<Customer?>("Customer_FindByIdAsync", old.Id, null))!.CreatedAt);
		}

		[Fact]
		public async Task Deleting_a_row_that_is_not_stored_answers_false()
		{
			Assert.False(await Call<bool>("Customer_DeleteAsync", new Customer { Id = Guid.NewGuid() }));
		}
	}
}
