/*
 * Document data access on the generic base. The SaveXXAsync methods stamp DocumentTypeId from the
 * DocumentType row with that code, then upsert the document and decide each line's insert or
 * update by a database check; ConvertGTtoRM copies a GT document into a new related RM one through
 * the same path. Reads filter by type and series through OfType, where null means no narrowing,
 * and reuse the base paging, ordering and sibling helpers. A type or status code with no row
 * throws InvalidOperationException.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class DocumentService : BaseService<Document>, IDocumentService
	{
		public DocumentService(AppDbContext context) : base(context)
		{
		}

		public async Task<List<Document>> GetDocumentWithRelatedList(Guid id, string[]? includes = null)
		{
			// Matches the document itself and every document whose RelatedDocumentId points to it;
			// an unknown id gives an empty list.
			var documents = await WhereAsync(x => x.Id == id || x.RelatedDocumentId == id, includes);
			// false sorts before true, so the requested document comes first; OrderBy is stable,
			// so the related ones keep the order the query returned.
			return documents.OrderBy(x => x.Id != id).ToList();
		}

		public Task<List<Document>> GetAllOfType(Guid documentTypeId, string[]? includes = null) => GetAllOfTypeAsync(documentTypeId, includes);

		/// <summary>
		/// Compared by calendar day: a date at 14:30 matches every document dated that day,
		/// whatever its time.
		/// </summary>
		public Task<List<Document>> GetAllOfTypeAndDate(Guid documentTypeId, DateTime date, string[]? includes = null) => GetAllOfTypeAsync(documentTypeId, includes, date: date);

		public Task<List<Document>> GetAllOfTypeDateAndDestinationLocation(Guid documentTypeId, DateTime date, Guid locationId, string[]? includes = null) => GetAllOfTypeAsync(documentTypeId, includes, date: date, locationId: locationId);

		/// <summary>
		/// A null seriesId or supplierId adds no condition on that column.
		/// </summary>
		public Task<List<Document>> GetAllOfTypeSeriesAndSupplier(Guid documentTypeId, Guid? seriesId, Guid? supplierId, string[]? includes = null) => GetAllOfTypeAsync(documentTypeId, includes, seriesId, supplierId: supplierId);

		public Task<List<Document>> GetAllOfTypeSeriesAndCustomer(Guid documentTypeId, Guid? seriesId, Guid? customerId, string[]? includes = null) => GetAllOfTypeAsync(documentTypeId, includes, seriesId, customerId: customerId);

		/// <summary>
		/// The status is resolved before the document is loaded; either lookup failing throws
		/// InvalidOperationException and nothing is saved.
		/// </summary>
		public async Task<Document> SetDocumentStatusAsync(Guid documentId, string documentStatusCode)
		{
			var documentStatus = await _context.DocumentStatuses.FirstOrDefaultAsync(x => x.Code == documentStatusCode)
				?? throw new InvalidOperationException($"Document status {documentStatusCode} not found.");
			// FindAsync returns a tracked entity, so the change below is detected and saved
			// without an Update call.
			var document = await _dbSet.FindAsync(documentId) ?? throw new InvalidOperationException($"Document {documentId} not found.");
			document.DocumentStatusId = documentStatus.Id;
			await _context.SaveChangesAsync();
			return document;
		}

		/// <summary>
		/// Each SaveXXAsync overwrites any DocumentTypeId the caller set with the id of the type
		/// whose code it names.
		/// </summary>
		public Task<Document> SaveECAsync(Document document) => SaveAsync(document, "EC");

		public Task<Document> SaveRMAsync(Document document) => SaveAsync(document, "RM");

		public Task<Document> SaveGRAsync(Document document) => SaveAsync(document, "GR");

		public Task<Document> SaveGTAsync(Document document) => SaveAsync(document, "GT");

		public Task<Document> SaveRFAsync(Document document) => SaveAsync(document, "RF");

		public Task<Document> SaveEXAsync(Document document) => SaveAsync(document, "EX");

		public Task<Document> SaveMSAsync(Document document) => SaveAsync(document, "MS");

		public Task<Document> SaveOPAsync(Document document) => SaveAsync(document, "OP");

		/// <summary>
		/// A new RM document with the fields and lines of the GT document, related to it.
		/// </summary>
		public async Task<Document> ConvertGTtoRM(Guid documentId)
		{
			// Loaded untracked with its lines, so the copies built below share no tracked
			// instances with it.
			var gt = await FirstAsync(x => x.Id == documentId, [nameof(Document.DocumentLines)])
				?? throw new InvalidOperationException($"Document {documentId} not found.");
			// Throws when the GT type row is missing or when the document has another type.
			if (gt.DocumentTypeId != (await FindDocumentTypeAsync("GT")).Id)
				throw new InvalidOperationException($"Document {documentId} is not a GT document.");

			// Series, status, partners, locations, date and barcode are copied, and
			// RelatedDocumentId links back to the GT document; lines are new objects carrying only
			// product, lot and quantity.
			var rm = new Document
			{
				SeriesId = gt.SeriesId,
				DocumentStatusId = gt.DocumentStatusId,
				SupplierId = gt.SupplierId,
				CustomerId = gt.CustomerId,
				OriginLocationId = gt.OriginLocationId,
				DestinationLocationId = gt.DestinationLocationId,
				RelatedDocumentId = gt.Id,
				Date = gt.Date,
				Barcode = gt.Barcode,
				DocumentLines = gt.DocumentLines.Select(x => new DocumentLine { ProductId = x.ProductId, LotId = x.LotId, Quantity = x.Quantity }).ToList()
			};
			// Saving as RM sets the new document's type, so the GT type is never carried over.
			return await SaveRMAsync(rm);
		}

		/// <summary>
		/// The cast to DateTime? makes an empty set give null instead of throwing; a null type or
		/// series means any.
		/// </summary>
		public Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId) => OfType(documentTypeId, seriesId, null).MaxAsync(x => (DateTime?)x.Date);

		/// <summary>
		/// Latest UpdatedAt across all types, optionally within one series; null when no document
		/// matches.
		/// </summary>
		public Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null) => OfType(null, seriesId, null).MaxAsync(x => (DateTime?)x.UpdatedAt);

		public Task<Document?> FindByBarcodeAsync(string barcode, string[]? includes = null) => FirstAsync(x => x.Barcode == barcode, includes);

		public Task<Document?> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null) => FirstAsync(x => x.RelatedDocumentId == id, includes);

		/// <summary>
		/// Search and paging within the type and series, ordered by CreatedAt, then Id.
		/// </summary>
		public Task<PaginatedResult<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includes = null)
			=> PaginateAsync(OfType(documentTypeId, seriesId, includes), pageNumber, pageSize, search);

		/// <summary>
		/// Both ids are non-null here, so results are always narrowed to one type and one series.
		/// </summary>
		public Task<Document?> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
			=> Order(OfType(documentTypeId, seriesId, includes), orderCriteria).FirstOrDefaultAsync();

		public Task<Document?> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
			=> Order(OfType(documentTypeId, seriesId, includes), orderCriteria).LastOrDefaultAsync();

		/// <summary>
		/// Steps within the type and series in the same order as GetFirstAsync; null past either
		/// end.
		/// </summary>
		public Task<Document?> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
			=> GetSiblingAsync(OfType(documentTypeId, seriesId, includes), currentId, 1, orderCriteria);

		public Task<Document?> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
			=> GetSiblingAsync(OfType(documentTypeId, seriesId, includes), currentId, -1, orderCriteria);

		/// <summary>
		/// Goes through AddOrUpdateAsync, so an unsaved document is inserted rather than updated
		/// and its lines are each handled on their own.
		/// </summary>
		public override async Task<Document> UpdateAsync(Document document)
		{
			await AddOrUpdateAsync(document);
			await _context.SaveChangesAsync();
			return document;
		}

		/// <summary>
		/// Adds or updates the document, and each of its lines by whether that line is stored.
		/// </summary>
		protected override async Task AddOrUpdateAsync(Document document)
		{
			// The base call marks the document, and the lines it reaches, Added or Modified; the
			// loop then sets each line's state from a database check, so a new line whose Id is
			// already set is inserted rather than updated. Lines no longer in the collection are
			// left as stored.
			await base.AddOrUpdateAsync(document);
			foreach (var line in document.DocumentLines)
				_context.Entry(line).State = await _context.DocumentLines.AnyAsync(x => x.Id == line.Id) ? EntityState.Modified : EntityState.Added;
		}

		private async Task<Document> SaveAsync(Document document, string documentTypeCode)
		{
			// Throws before any write when no DocumentType has the code.
			document.DocumentTypeId = (await FindDocumentTypeAsync(documentTypeCode)).Id;
			return await UpdateAsync(document);
		}

		private async Task<DocumentType> FindDocumentTypeAsync(string code)
			=> await _context.DocumentTypes.FirstOrDefaultAsync(x => x.Code == code) ?? throw new InvalidOperationException($"Document type {code} not found.");

		/// <summary>
		/// A null documentTypeId or seriesId drops that condition; the captured values become query
		/// parameters.
		/// </summary>
		private IQueryable<Document> OfType(Guid? documentTypeId, Guid? seriesId, string[]? includes)
			=> Query(includes).Where(x => (documentTypeId == null || x.DocumentTypeId == documentTypeId) && (seriesId == null || x.SeriesId == seriesId));

		/// <summary>
		/// locationId narrows by DestinationLocationId only; each null argument adds no condition.
		/// </summary>
		private Task<List<Document>> GetAllOfTypeAsync(Guid documentTypeId, string[]? includes, Guid? seriesId = null, Guid? supplierId = null, Guid? customerId = null, Guid? locationId = null, DateTime? date = null)
		{
			// The time part is dropped so the comparison below is by day; a null date leaves day
			// null and skips that test.
			var day = date?.Date;
			return OfType(documentTypeId, seriesId, includes)
				.Where(x => (supplierId == null || x.SupplierId == supplierId)
					&& (customerId == null || x.CustomerId == customerId)
					&& (locationId == null || x.DestinationLocationId == locationId)
					&& (day == null || x.Date.Date == day))
				.ToListAsync();
		}
	}
}
