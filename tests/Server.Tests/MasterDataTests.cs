/*
 * Sweeps the hub's master-data calls region by region through reflection. A row is written
 * straight to the database or sent through the hub. The region's list, find and page calls, key
 * and parent lookups, filters and save-many are then expected to answer or count it, while a
 * second client checks the broadcasts.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Server.Hubs;
using Shared.Data.Entities;
using Shared.Data.Events;
using Shared.Data.Filters;
using System.Text.Json;

namespace Server.Tests
{
	public class MasterDataTests : HubTest
	{
		/// <summary>
		/// Keyed by parameter name: both id and seriesId take the entity's id, dateTime lies an
		/// hour back so updated-since lists include the row, and every optional filter, search,
		/// order or include is null.
		/// </summary>
		private static readonly Dictionary<string, Func<BaseEntity, object?>> _arguments = new()
		{
			["id"] = e => e.Id,
			["seriesId"] = e => e.Id,
			["ids"] = e => new[] { e.Id },
			["dateTime"] = e => DateTime.UtcNow.AddHours(-1),
			["pageNumber"] = e => 1,
			["pageSize"] = e => 10,
			["search"] = e => null,
			["filter"] = e => null,
			["orderCriteria"] = e => null,
			["includes"] = e => null,
			["includeProperties"] = e => null,
		};

		[Theory]
		[InlineData("ActivityStatus")]
		[InlineData("BOM")]
		[InlineData("Country")]
		[InlineData("Customer")]
		[InlineData("DocumentStatus")]
		[InlineData("DocumentType")]
		[InlineData("DocumentTypeDocumentStatusMapping")]
		[InlineData("Driver")]
		[InlineData("EggGrader")]
		[InlineData("EggGraderProductionSystemMapping")]
		[InlineData("EggGraderType")]
		[InlineData("EggGrade")]
		[InlineData("EggProductionSystem")]
		[InlineData("EggSize")]
		[InlineData("Employee")]
		[InlineData("HandlingUnit")]
		[InlineData("HandlingUnitType")]
		[InlineData("Location")]
		[InlineData("LocationType")]
		[InlineData("Lot")]
		[InlineData("LotType")]
		[InlineData("Product")]
		[InlineData("ProductCategory")]
		[InlineData("ProductEggSizeMapping")]
		[InlineData("ProductHandlingUnitTypeMapping")]
		[InlineData("ProductionState")]
		[InlineData("ProductType")]
		[InlineData("Series")]
		[InlineData("Supplier")]
		[InlineData("Terminal")]
		[InlineData("TerminalScreen")]
		[InlineData("TerminalTemplate")]
		[InlineData("TerminalTemplateScreen")]
		[InlineData("UOM")]
		[InlineData("UOMCategory")]
		[InlineData("User")]
		[InlineData("Vehicle")]
		public async Task Every_list_find_and_page_call_of_a_region_answers_with_its_row(string region)
		{
			var entity = NewEntity(region);
			await Arrange(entity);

			// Keeps methods named with the region prefix, skips names containing "With", and drops
			// any whose parameters aren't all in _arguments, so a call needing, say, a code is
			// left to the theories below.
			var calls = typeof(ApiHub).GetMethods().Where(m => m.Name.StartsWith($"{region}_") && !m.Name.Contains("With") && m.GetParameters().All(p => _arguments.ContainsKey(p.Name!))).ToList();
			// Guards against a region whose name matches no call, which would otherwise pass
			// without checking anything.
			Assert.NotEmpty(calls);
			foreach (var call in calls)
			{
				// Read as JsonElement so lists, pages and single rows all work; the raw text holds
				// the id in the same lowercase hyphenated form Guid.ToString gives.
				var result = await _hub.InvokeCoreAsync<JsonElement>(call.Name, call.GetParameters().Select(p => _arguments[p.Name!](entity)).ToArray());
				Assert.Contains(entity.Id.ToString(), result.GetRawText());
			}
		}

		[Theory]
		[InlineData("BOM")]
		[InlineData("Customer")]
		[InlineData("Driver")]
		[InlineData("EggGrader")]
		[InlineData("EggGraderProductionSystemMapping")]
		[InlineData("Employee")]
		[InlineData("HandlingUnitType")]
		[InlineData("Location")]
		[InlineData("Product")]
		[InlineData("ProductEggSizeMapping")]
		[InlineData("ProductHandlingUnitTypeMapping")]
		[InlineData("Series")]
		[InlineData("Supplier")]
		[InlineData("Terminal")]
		[InlineData("TerminalTemplate")]
		[InlineData("UOM")]
		[InlineData("User")]
		[InlineData("Vehicle")]
		public async Task Rows_are_added_updated_and_deleted_and_the_other_clients_hear_of_it(string region)
		{
			var other = await ConnectAsync();
			var type = NewEntity(region).GetType();
			// Only the actions IApiHubClient declares for the region are awaited; each starts
			// listening before the calls below.
			var heard = new[] { "Created", "Updated", "Deleted" }
				.Where(action => typeof(IApiHubClient).GetMethod($"{region}_{action}") is not null)
				.Select(action => Hear(other, $"{region}_{action}", type)).ToList();

			var entity = NewEntity(region);
			// Passing the runtime type deserializes the answer as the region's entity; [entity] is
			// the single argument.
			var added = (BaseEntity)(await _hub.InvokeCoreAsync($"{region}_AddAsync", type, [entity]))!;
			Assert.Equal(entity.Id, added.Id);
			// CreatedAt is filled in on the way, since the new entity left it at default.
			Assert.NotEqual(default, added.CreatedAt);
			await _hub.InvokeCoreAsync($"{region}_UpdateAsync", type, [added]);
			Assert.True(await Call<bool>($"{region}_DeleteAsync", added));
			// After deletion the lookup by id answers null.
			Assert.Null(await _hub.InvokeCoreAsync($"{region}_FindByIdAsync", type, [added.Id, null]));
			// Each Hear fails after 10 seconds, so a missing broadcast fails the test.
			await Task.WhenAll(heard);
			await other.DisposeAsync();
		}

		[Theory]
		[InlineData("Country", "FindByIso2Async", "Iso2")]
		[InlineData("DocumentStatus", "FindByCodeAsync", "Code")]
		[InlineData("Employee", "FindByCodeAsync", "Code")]
		[InlineData("Product", "FindByReferenceAsync", "Reference")]
		[InlineData("Series", "FindByCodeAsync", "Code")]
		[InlineData("Supplier", "FindByCodeAsync", "Code")]
		[InlineData("Terminal", "FindByCodeAsync", "Code")]
		[InlineData("Vehicle", "FindByLicensePlateAsync", "LicensePlate")]
		public async Task Rows_are_found_by_their_key(string region, string method, string property)
		{
			// Two rows differ only in their key, K1 and K2.
			var wanted = NewEntity(region, e => Set(e, property, "K2"));
			await Arrange(NewEntity(region, e => Set(e, property, "K1")), wanted);

			var found = (BaseEntity?)await _hub.InvokeCoreAsync($"{region}_{method}", wanted.GetType(), ["K2", null]);
			Assert.Equal(wanted.Id, found?.Id);
			// An absent key answers null.
			Assert.Null(await _hub.InvokeCoreAsync($"{region}_{method}", wanted.GetType(), ["K3", null]));
		}

		[Theory]
		[InlineData("BOM", "GetByProductIdAsync", "ProductId")]
		[InlineData("DocumentLineAllocation", "GetByDocumentLineIdAsync", "DocumentLineId")]
		[InlineData("DocumentTypeDocumentStatusMapping", "GetByDocumentTypeIdAsync", "DocumentTypeId")]
		[InlineData("EggGraderProductionSystemMapping", "GetByEggGraderIdAsync", "EggGraderId")]
		[InlineData("Product", "GetOfTypeAsync", "ProductTypeId")]
		[InlineData("ProductEggSizeMapping", "GetByProductIdAsync", "ProductId")]
		public async Task Rows_are_listed_by_their_parent(string region, string method, string property)
		{
			var parentId = Guid.NewGuid();
			var wanted = NewEntity(region, e => Set(e, property, parentId));
			// A sibling row under another random parent must not show up.
			await Arrange(NewEntity(region, e => Set(e, property, Guid.NewGuid())), wanted);

			var found = await Call<List<JsonElement>>($"{region}_{method}", parentId, null);
			// The JSON property names are camel case, hence "id".
			Assert.Equal(wanted.Id, Assert.Single(found).GetProperty("id").GetGuid());
		}

		[Fact]
		public async Task Filters_narrow_the_lists_by_every_id_they_hold()
		{
			Guid productId = Guid.NewGuid(), eggSizeId = Guid.NewGuid(), supplierId = Guid.NewGuid();
			var wanted = new ProductEggSizeMapping { ProductId = productId, EggSizeId = eggSizeId };
			var handlingUnitTypeMapping = new ProductHandlingUnitTypeMapping { ProductId = productId };
			var product = new Product { Name = "Eggs L", SupplierId = supplierId };
			// Of three egg size mappings, only wanted has both ids; of two handling unit type
			// mappings, only one has the product; of three products, two have the supplier.
			await Arrange(wanted, new ProductEggSizeMapping { ProductId = productId }, new ProductEggSizeMapping { EggSizeId = eggSizeId },
				handlingUnitTypeMapping, new ProductHandlingUnitTypeMapping(), product, new Product { Name = "Eggs M" }, new Product { Name = "Eggs S", SupplierId = supplierId });

			var mappings = await Call<List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetAllAsync", new ProductEggSizeMappingFilter { ProductId = productId, EggSizeId = eggSizeId }, null);
			Assert.Equal(wanted.Id, Assert.Single(mappings).Id);
			// No filter lists all three.
			Assert.Equal(3, (await Call<List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetAllAsync", null, null)).Count);
			var filter = new ProductHandlingUnitTypeMappingFilter { ProductId = productId };
			Assert.Equal(handlingUnitTypeMapping.Id, Assert.Single(await Call<List<ProductHandlingUnitTypeMapping>>("ProductHandlingUnitTypeMapping_GetAllAsync", filter, null)).Id);
			// Search "l" hits "Eggs L" whatever the case; "Eggs S" shares the supplier but lacks
			// an l, and "Eggs M" has neither.
			var page = await Call<Shared.Common.PaginatedResult<Product>>("Product_GetPaginatedAsync", 1, 10, "l", new ProductFilter { SupplierId = supplierId }, null);
			Assert.Equal(product.Id, Assert.Single(page.Items).Id);
		}

		[Fact]
		public async Task Products_are_found_by_the_reference_or_GTIN_of_their_supplier()
		{
			Guid supplierId = Guid.NewGuid(), otherSupplierId = Guid.NewGuid();
			var wanted = new Product { SupplierId = supplierId, SupplierReference = "R1", GTIN = "560" };
			// Same reference and GTIN under two suppliers, so the supplier decides.
			await Arrange(new Product { SupplierId = otherSupplierId, SupplierReference = "R1", GTIN = "560" }, wanted);

			Assert.Equal(wanted.Id, (await Call<Product?>("Product_FindBySupplierReferenceAsync", supplierId, "R1", null))?.Id);
			Assert.Equal(wanted.Id, (await Call<Product?>("Product_FindBySupplierGTINAsync", supplierId, "560", null))?.Id);
			Assert.Null(await Call<Product?>("Product_FindBySupplierGTINAsync", Guid.NewGuid(), "560", null));
		}

		[Theory]
		[InlineData("Driver", "Drivers_Changed")]
		[InlineData("Employee", "Employees_Changed")]
		[InlineData("Product", "Products_Changed")]
		[InlineData("Supplier", "Suppliers_Changed")]
		[InlineData("Vehicle", "Vehicles_Changed")]
		public async Task Many_rows_are_saved_and_deleted_and_the_other_clients_hear_the_counts(string region, string callback)
		{
			var other = await ConnectAsync();
			var heard = Hear(other, callback, typeof(int), typeof(int));
			var stored = NewEntity(region);
			// missing is never stored and is already marked deleted.
			var missing = NewEntity(region, e => e.IsDeleted = true);
			await Arrange(stored, NewEntity(region));
			stored.IsDeleted = true;

			// A typed array, so the hub receives rows of the region's type; [rows] sends it as one
			// argument.
			var rows = Array.CreateInstance(stored.GetType(), 4);
			new[] { stored, missing, NewEntity(region), NewEntity(region) }.CopyTo(rows, 0);
			var counts = await Call<(int savedCount, int deletedCount)>($"{region}_SaveManyAsync", [rows]);
			// The two new rows are saved, stored is deleted, and missing counts as neither.
			Assert.Equal((2, 1), counts);
			Assert.Equal(new object?[] { 2, 1 }, await heard);
			// Left: the second arranged row plus the two new ones.
			Assert.Equal(3, (await Call<List<JsonElement>>($"{region}_GetAllAsync", [null])).Count);
			await other.DisposeAsync();
		}
	}
}
