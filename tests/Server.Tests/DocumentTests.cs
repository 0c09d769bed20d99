/*
 * Runs the document calls of the hub: per-type saves, converting a GT into an RM, resaving with
 * added or changed lines, syncing many, queries narrowed by type, series, supplier, customer,
 * destination and day, paging and walking, and the Created and Updated broadcasts to a second
 * client. Documents from NewDocument carry no type, so each Save call is expected to assign the
 * type in its name.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Shared.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Server.Tests
{
	public class DocumentTests : HubTest
	{
		/// <summary>
		/// The type id the test expects Document_SaveGTAsync to set.
		/// </summary>
		private static readonly Guid _gtTypeId = new("00000000-0000-0000-0000-000000000004");

		/// <summary>
		/// One line per quantity, each with a fresh Id and ProductId: NewDocument(2, 3) gives two
		/// lines with quantities 2 and 3, all at one fixed date and time.
		/// </summary>
		private static Document NewDocument(params double[] quantities) => new()
		{
			Id = Guid.NewGuid(),
			Date = new DateTime(2025, 5, 1, 10, 0, 0),
			DocumentLines = quantities.Select(q => new DocumentLine { Id = Guid.NewGuid(), ProductId = Guid.NewGuid(), Quantity = q }).ToList()
		};

		[Fact]
		public async Task A_GT_document_converts_to_an_RM_document_with_the_same_lines_related_to_it()
		{
			var other = await ConnectAsync();
			var created = Hear(other, "Document_Created", typeof(Document));
			var gt = await Call<Document>("Document_SaveGTAsync", NewDocument(2, 3));
			Assert.Equal(_gtTypeId, gt.DocumentTypeId);
			Assert.Equal(gt.Id, ((Document)(await created)[0]!).Id);

			var rm = await Call<Document>("Document_ConvertGTtoRM", gt.Id);
			Assert.Equal(new Guid("00000000-0000-0000-0000-000000000002"), rm.DocumentTypeId);
			Assert.Equal(gt.Id, rm.RelatedDocumentId);
			Assert.Equal(gt.Date, rm.Date);
			// Sorted, since line order isn't fixed; the quantities carry over, while the next
			// check shows every line got a new Id.
			Assert.Equal([2d, 3d], rm.DocumentLines.Select(l => l.Quantity).Order());
			Assert.Empty(rm.DocumentLines.Select(l => l.Id).Intersect(gt.DocumentLines.Select(l => l.Id)));

			// Asking for DocumentLines brings the lines back with the document.
			var found = await Call<Document?>("Document_FindByRelatedDocumentIdAsync", gt.Id, new[] { "DocumentLines" });
			Assert.Equal(2, found?.DocumentLines.Count);
			// The GT comes first, then its RM.
			Assert.Equal([gt.Id, rm.Id], (await Call<List<Document>>("Document_GetDocumentWithRelatedList", gt.Id, null)).Select(d => d.Id));
			await other.DisposeAsync();
		}

		[Fact]
		public async Task Converting_a_missing_document_or_one_that_is_not_a_GT_is_an_error()
		{
			var ec = await Call<Document>("Document_SaveECAsync", NewDocument(1));
			await Assert.ThrowsAsync<HubException>(() => Call<Document>("Document_ConvertGTtoRM", Guid.NewGuid()));
			// An EC exists but isn't a GT, so conversion fails just as for an unknown id.
			await Assert.ThrowsAsync<HubException>(() => Call<Document>("Document_ConvertGTtoRM", ec.Id));
		}

		[Fact]
		public async Task Saving_a_document_of_a_type_missing_from_the_database_or_to_an_unknown_status_is_an_error()
		{
			// Deletes the OP type row straight in the database, bypassing the hub, so the
			// following Save has no type to use; the scope ends before the call.
			using (var scope = _factory.Services.CreateScope())
				await scope.ServiceProvider.GetRequiredService<AppDbContext>().DocumentTypes.Where(t => t.Code == "OP").ExecuteDeleteAsync();
			await Assert.ThrowsAsync<HubException>(() => Call<Document>("Document_SaveOPAsync", NewDocument(1)));

			var ms = await Call<Document>("Document_SaveMSAsync", NewDocument(1));
			// "NONE" names no status.
			await Assert.ThrowsAsync<HubException>(() => Call<Document>("Document_SetDocumentStatusAsync", ms.Id, "NONE"));
		}

		[Fact]
		public async Task Saving_again_updates_the_document_and_adds_or_updates_its_lines()
		{
			var document = await Call<Document>("Document_SaveRFAsync", NewDocument(1));
			document.Barcode = "RF-1";
			// Changes the saved line from 1 to 5 and adds a 7; resaving updates the first and
			// inserts the second.
			document.DocumentLines[0].Quantity = 5;
			document.DocumentLines.Add(new DocumentLine { Id = Guid.NewGuid(), Quantity = 7 });
			await Call<Document>("Document_SaveRFAsync", document);
			// A line added on its own through DocumentId, then updated from 9 to 8, which gives
			// the expected 5, 7, 8.
			var line = new DocumentLine { DocumentId = document.Id, Quantity = 9 };
			line = await Call<DocumentLine>("DocumentLine_AddAsync", line);
			line.Quantity = 8;
			await Call<DocumentLine>("DocumentLine_UpdateAsync", line);

			var found = await Call<Document?>("Document_FindByBarcodeAsync", "RF-1", new[] { "DocumentLines" });
			Assert.Equal([5d, 7d, 8d], found!.DocumentLines.Select(l => l.Quantity).Order());
			Assert.Equal(3, (await Call<List<DocumentLine>>("DocumentLine_GetByDocumentIdAsync", document.Id, null)).Count);

			document.DocumentLines.Add(new DocumentLine { Id = Guid.NewGuid(), Quantity = 1 });
			// The document sent holds three lines, yet four remain afterward, so syncing leaves
			// the separately added line in place; NewDocument(4) is a second, new document.
			await Call<List<Document>>("Document_SyncManyAsync", new List<Document> { document, NewDocument(4) });
			Assert.Equal(4, (await Call<List<DocumentLine>>("DocumentLine_GetByDocumentIdAsync", document.Id, null)).Count);
			// The unknown id is simply skipped.
			Assert.Single(await Call<List<Document>>("Document_GetByIdsAsync", new[] { document.Id, Guid.NewGuid() }, null));
		}

		[Fact]
		public async Task Queries_of_a_type_narrow_by_series_supplier_customer_destination_and_day()
		{
			// first gets series, supplier and destination at the default date; second gets series
			// and customer on the next day at midnight; the third GT has none of these, and the EC
			// is of another type.
			Guid seriesId = Guid.NewGuid(), supplierId = Guid.NewGuid(), customerId = Guid.NewGuid(), locationId = Guid.NewGuid();
			var first = NewDocument(1);
			(first.SeriesId, first.SupplierId, first.DestinationLocationId) = (seriesId, supplierId, locationId);
			var second = NewDocument(1);
			(second.SeriesId, second.CustomerId, second.Date) = (seriesId, customerId, new DateTime(2025, 5, 2));
			foreach (var document in new[] { first, second, NewDocument(1) })
				await Call<Document>("Document_SaveGTAsync", document);
			await Call<Document>("Document_SaveECAsync", NewDocument(1));

			Assert.Equal(3, (await Call<List<Document>>("Document_GetAllOfType", _gtTypeId, null)).Count);
			// 18:00 on first's day still matches first and the seriesless GT at 10:00, so the date
			// narrows by day, not instant; second falls on the next day.
			Assert.Equal(2, (await Call<List<Document>>("Document_GetAllOfTypeAndDate", _gtTypeId, new DateTime(2025, 5, 1, 18, 0, 0), null)).Count);
			Assert.Equal(first.Id, Assert.Single(await Call<List<Document>>("Document_GetAllOfTypeDateAndDestinationLocation", _gtTypeId, first.Date, locationId, null)).Id);
			Assert.Equal(first.Id, Assert.Single(await Call<List<Document>>("Document_GetAllOfTypeSeriesAndSupplier", _gtTypeId, seriesId, supplierId, null)).Id);
			// A null series doesn't narrow, so the customer alone picks second.
			Assert.Equal(second.Id, Assert.Single(await Call<List<Document>>("Document_GetAllOfTypeSeriesAndCustomer", _gtTypeId, null, customerId, null)).Id);
			// A null supplier leaves both documents of the series.
			Assert.Equal(2, (await Call<List<Document>>("Document_GetAllOfTypeSeriesAndSupplier", _gtTypeId, seriesId, null, null)).Count);
			// second is the later document of the series.
			Assert.Equal(second.Date, await Call<DateTime?>("Document_GetLastDateAsync", _gtTypeId, seriesId));
			Assert.Null(await Call<DateTime?>("Document_GetLastDateAsync", _gtTypeId, Guid.NewGuid()));
			Assert.NotNull(await Call<DateTime?>("Document_GetLastUpdatedAtAsync", seriesId));

			var page = await Call<PaginatedResult<Document>>("Document_GetPaginatedOfTypeAndSeriesAsync", _gtTypeId, seriesId, 1, 10, null, null);
			Assert.Equal([first.Id, second.Id], page.Items.Select(d => d.Id));
			// Counts every document, the EC included.
			Assert.Equal(4, (await Call<PaginatedResult<Document>>("Document_GetPaginatedAsync", 1, 10, null, null)).TotalCount);
			Assert.Equal(first.Id, (await Call<Document?>("Document_GetFirstAsync", _gtTypeId, seriesId, null, null))?.Id);
			Assert.Equal(second.Id, (await Call<Document?>("Document_GetLastAsync", _gtTypeId, seriesId, null, null))?.Id);
			Assert.Equal(second.Id, (await Call<Document?>("Document_GetNextAsync", _gtTypeId, seriesId, first.Id, null, null))?.Id);
			Assert.Null(await Call<Document?>("Document_GetNextAsync", _gtTypeId, seriesId, second.Id, null, null));
			Assert.Equal(first.Id, (await Call<Document?>("Document_GetPreviousAsync", _gtTypeId, seriesId, second.Id, null, null))?.Id);
		}

		[Fact]
		public async Task Documents_are_added_and_updated_and_the_other_clients_hear_of_it()
		{
			var other = await ConnectAsync();
			var updated = Hear(other, "Document_Updated", typeof(Document));
			var document = NewDocument(1);
			// Unlike the Save calls, AddAsync is given the type here.
			document.DocumentTypeId = _gtTypeId;
			await Call<Document>("Document_AddAsync", document);
			document.DocumentLines.Add(new DocumentLine { Id = Guid.NewGuid(), Quantity = 2 });
			// The update also stores the added line, as the count of 2 below shows.
			await Call<Document>("Document_UpdateAsync", document);

			Assert.Equal(document.Id, ((Document)(await updated)[0]!).Id);
			Assert.Equal(2, (await Call<Document?>("Document_FindByIdAsync", document.Id, new[] { "DocumentLines" }))?.DocumentLines.Count);
			await other.DisposeAsync();
		}
	}
}
