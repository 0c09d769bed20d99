/*
 * Checks the stock views of the hub. A document is saved through its type's Save call and then
 * given a status. Whether it moves stock depends on the type and status mappings seeded by
 * ArrangeStatusesAsync. The tests read back stock levels, balances, histories and current stock
 * per product, locations with stock or egg production in or out of a building, and synced handling
 * units and lots.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;

namespace Server.Tests
{
	public class InventoryTests : HubTest
	{
		private readonly Guid _productId = Guid.NewGuid();
		/// <summary>
		/// _a sits in a building and _b in none, which the building queries rely on.
		/// </summary>
		private readonly Location _a = new() { Id = Guid.NewGuid(), Code = "A", BuildingId = Guid.NewGuid() };
		private readonly Location _b = new() { Id = Guid.NewGuid(), Code = "B" };

		/// <summary>
		/// The status DONE moves stock in for GR, out for EX and both ways for GT; DRAFT moves nothing.
		/// </summary>
		private async Task ArrangeStatusesAsync()
		{
			DocumentStatus done = new() { Id = Guid.NewGuid(), Code = "DONE" }, draft = new() { Id = Guid.NewGuid(), Code = "DRAFT" };
			// Seeded straight into the database alongside the two locations, since the movements
			// need these rows.
			await Arrange(done, draft, _a, _b,
				new DocumentTypeDocumentStatusMapping { DocumentTypeId = TypeId(3), DocumentStatusId = done.Id, MovesIncoming = true },
				new DocumentTypeDocumentStatusMapping { DocumentTypeId = TypeId(6), DocumentStatusId = done.Id, MovesOutgoing = true },
				new DocumentTypeDocumentStatusMapping { DocumentTypeId = TypeId(4), DocumentStatusId = done.Id, MovesIncoming = true, MovesOutgoing = true },
				new DocumentTypeDocumentStatusMapping { DocumentTypeId = TypeId(3), DocumentStatusId = draft.Id });
		}

		/// <summary>
		/// Only single digits fit: TypeId(4) gives ...0004, the id DocumentTests expects for GT,
		/// while 10 would make the string too long to parse.
		/// </summary>
		private static Guid TypeId(int number) => new($"00000000-0000-0000-0000-00000000000{number}");

		private async Task<Document> MoveAsync(string type, string status, double quantity, DateTime date, Location? origin = null, Location? destination = null)
		{
			// The Save call is picked by type name, so "GR" calls Document_SaveGRAsync; every
			// document carries one line of _productId.
			var document = await Call<Document>($"Document_Save{type}Async", new Document
			{
				Date = date,
				OriginLocationId = origin?.Id,
				DestinationLocationId = destination?.Id,
				DocumentLines = [new DocumentLine { ProductId = _productId, Quantity = quantity }]
			});
			// Answers the document as returned by the status change.
			return await Call<Document>("Document_SetDocumentStatusAsync", document.Id, status);
		}

		[Fact]
		public async Task Received_and_shipped_documents_give_the_stock_balance_and_history_of_a_location()
		{
			await ArrangeStatusesAsync();
			var received = await MoveAsync("GR", "DONE", 10, new DateTime(2025, 5, 1), destination: _a);
			var shipped = await MoveAsync("EX", "DONE", 4, new DateTime(2025, 5, 3), origin: _a);

			// [null] sends one null filter argument; GR 10 into A less EX 4 out of A leaves 6 at
			// A.
			Assert.Equal([new StockLevel(_productId, _a.Id, 6)], await Call<List<StockLevel>>("Inventory_GetStockLevelsAsync", [null]));
			// In 10, out 4, net 6.
			Assert.Equal(new StockBalance(_productId, 10, 4, 6), await Call<StockBalance>("Inventory_GetStockBalanceAsync", _productId));
			Assert.Equal([_a.Id], (await Call<List<Location>>("Location_GetWithStockAsync", [null])).Select(l => l.Id));
			// Movements are signed, +10 for the receipt and −4 for the shipment, in date order.
			Assert.Equal([new StockMovement(received.Id, received.Date, _a.Id, 10), new StockMovement(shipped.Id, shipped.Date, _a.Id, -4)],
				await Call<List<StockMovement>>("Inventory_GetStockHistoryAsync", _productId, null));
		}

		[Fact]
		public async Task A_transfer_moves_stock_between_locations_and_a_draft_moves_none()
		{
			await ArrangeStatusesAsync();
			await MoveAsync("GR", "DONE", 10, new DateTime(2025, 5, 1), destination: _a);
			await MoveAsync("GT", "DONE", 3, new DateTime(2025, 5, 2), _a, _b);
			// DRAFT has a mapping with no move flags, so these 50 never reach B.
			await MoveAsync("GR", "DRAFT", 50, new DateTime(2025, 5, 3), destination: _b);

			var levels = await Call<List<StockLevel>>("Inventory_GetStockLevelsAsync", [null]);
			// A: 10 − 3 = 7; B: 3 from the transfer.
			Assert.Equal([7d, 3d], new[] { _a, _b }.Select(l => levels.Single(s => s.LocationId == l.Id).Quantity));
			Assert.Equal([new StockLevel(_productId, _b.Id, 3)], await Call<List<StockLevel>>("Inventory_GetStockLevelsAsync", new InventoryFilter { LocationId = _b.Id }));
			// In 13 = 10 received + 3 transferred in; out 3 = the transfer leaving A; net 10.
			Assert.Equal(new StockBalance(_productId, 13, 3, 10), await Call<StockBalance>("Inventory_GetStockBalanceAsync", _productId));
			Assert.Equal([_a.Id], (await Call<List<Location>>("Location_GetWithStockInBuildingAsync", _a.BuildingId, null)).Select(l => l.Id));
			// B has no building, so it counts as outside A's.
			Assert.Equal([_b.Id], (await Call<List<Location>>("Location_GetWithStockNotInBuildingAsync", _a.BuildingId, null)).Select(l => l.Id));

			var history = await Call<List<StockMovement>>("Inventory_GetStockHistoryAsync", _productId, new StockHistoryFilter { From = new DateTime(2025, 5, 2), LocationId = _a.Id });
			// From the day of the transfer at A, only its −3 remains; the receipt is a day
			// earlier.
			Assert.Equal(-3, Assert.Single(history).Quantity);
			// Up to the transfer's date: the receipt plus both sides of the transfer, so a
			// movement dated exactly at To is included.
			Assert.Equal(3, (await Call<List<StockMovement>>("Inventory_GetStockHistoryAsync", _productId, new StockHistoryFilter { To = new DateTime(2025, 5, 2) })).Count);
		}

		[Fact]
		public async Task The_current_stock_of_a_product_that_never_moved_is_zero()
		{
			await ArrangeStatusesAsync();
			await MoveAsync("GR", "DONE", 10, new DateTime(2025, 5, 1), destination: _a);
			var neverMoved = Guid.NewGuid();

			var stock = await Call<Dictionary<Guid, double>>("Inventory_GetCurrentStockForProductsAsync", new List<Guid> { _productId, neverMoved });
			// A product with no movements answers 0 rather than being left out.
			Assert.Equal(new Dictionary<Guid, double> { [_productId] = 10, [neverMoved] = 0 }, stock);
		}

		[Fact]
		public async Task Locations_with_egg_production_are_listed_in_and_out_of_a_building()
		{
			var buildingId = Guid.NewGuid();
			Location inBuilding = new() { Id = Guid.NewGuid(), EggProductionSystemId = Guid.NewGuid(), BuildingId = buildingId }, elsewhere = new() { EggProductionSystemId = Guid.NewGuid() };
			// Of three locations, two have egg production and two sit in the building; only
			// inBuilding has both.
			await Arrange(inBuilding, elsewhere, new Location { BuildingId = buildingId });

			Assert.Equal(2, (await Call<List<Location>>("Location_GetWithEggProductionAsync", [null])).Count);
			Assert.Equal(inBuilding.Id, Assert.Single(await Call<List<Location>>("Location_GetWithEggProductionInBuildingAsync", buildingId, null)).Id);
		}

		[Fact]
		public async Task Handling_units_and_lots_are_synced_and_listed_by_their_filters()
		{
			var handlingUnit = new HandlingUnit { Id = Guid.NewGuid(), LocationId = _a.Id, ProductId = _productId, Quantity = 30 };
			var lot = new Lot { Id = Guid.NewGuid(), Code = "L1", ProductId = _productId };
			// The second handling unit and the second lot have no product, so the product filters
			// below leave them out.
			await Call<List<HandlingUnit>>("HandlingUnit_SyncManyAsync", new List<HandlingUnit> { handlingUnit, new() { LocationId = _a.Id } });
			await Call<List<Lot>>("Lot_SyncManyAsync", new List<Lot> { lot, new() { Code = "L2" } });
			handlingUnit.Quantity = 20;
			// Resyncing the same Id updates the row from 30 to 20 instead of adding one.
			await Call<List<HandlingUnit>>("HandlingUnit_SyncManyAsync", new List<HandlingUnit> { handlingUnit });

			var filter = new HandlingUnitFilter { LocationId = _a.Id, ProductId = _productId };
			Assert.Equal(20, Assert.Single(await Call<List<HandlingUnit>>("HandlingUnit_GetAllAsync", filter, null)).Quantity);
			Assert.Single(await Call<List<HandlingUnit>>("HandlingUnit_GetUpdatedSinceAsync", DateTime.UtcNow.AddHours(-1), filter, null));
			// By location alone, both units count.
			Assert.Equal(2, (await Call<List<HandlingUnit>>("Inventory_GetHandlingUnitsInLocationAsync", _a.Id, null)).Count);
			Assert.Equal(lot.Id, Assert.Single(await Call<List<Lot>>("Lot_GetAllAsync", new LotFilter { ProductId = _productId }, null)).Id);
			Assert.Single(await Call<List<Lot>>("Lot_GetUpdatedSinceAsync", DateTime.UtcNow.AddHours(-1), new LotFilter { ProductId = _productId }, null));
			// An hour ahead is later than every update.
			Assert.Empty(await Call<List<Lot>>("Lot_GetUpdatedSinceAsync", DateTime.UtcNow.AddHours(1), null, null));
		}
	}
}
