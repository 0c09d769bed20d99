/*
 * Extends the base document operations with lists filtered by type, date, destination location,
 * series, supplier or customer. It sets a status by code, has a save method per seeded document
 * type, and provides ConvertGTtoRM and date lookups. It also offers barcode and related-document
 * searches, plus paging and first, last, next and previous navigation limited to one type and
 * series.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.DB.Interfaces
{
	public interface IDocumentService : IBaseService<Document>
	{
		Task<List<Document>> GetDocumentWithRelatedList(Guid id, string[]? includes = null);
		Task<List<Document>> GetAllOfType(Guid documentTypeId, string[]? includes = null);
		Task<List<Document>> GetAllOfTypeAndDate(Guid documentTypeId, DateTime date, string[]? includes = null);
		Task<List<Document>> GetAllOfTypeDateAndDestinationLocation(Guid documentTypeId, DateTime date, Guid locationId, string[]? includes = null);
		Task<List<Document>> GetAllOfTypeSeriesAndSupplier(Guid documentTypeId, Guid? seriesId, Guid? supplierId, string[]? includes = null);
		Task<List<Document>> GetAllOfTypeSeriesAndCustomer(Guid documentTypeId, Guid? seriesId, Guid? customerId, string[]? includes = null);
		/// <summary>
		/// Identifies the status by its code string, while Documents stores DocumentStatusId as a
		/// nullable Guid.
		/// </summary>
		Task<Document> SetDocumentStatusAsync(Guid documentId, string documentStatusCode);
		/// <summary>
		/// The eight Save methods carry the same eight codes as the rows seeded into DocumentTypes,
		/// one method per seeded type.
		/// </summary>
		Task<Document> SaveECAsync(Document document);
		Task<Document> SaveRMAsync(Document document);
		Task<Document> SaveGRAsync(Document document);
		Task<Document> SaveGTAsync(Document document);
		Task<Document> SaveRFAsync(Document document);
		Task<Document> SaveEXAsync(Document document);
		Task<Document> SaveMSAsync(Document document);
		Task<Document> SaveOPAsync(Document document);
		Task<Document> ConvertGTtoRM(Guid documentId);
		Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId);
		Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null);
		Task<Document?> FindByBarcodeAsync(string barcode, string[]? includes = null);
		/// <summary>
		/// Searches on the nullable RelatedDocumentId column of Documents.
		/// </summary>
		Task<Document?> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null);
		Task<PaginatedResult<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includes = null);
		/// <summary>
		/// These four overload the base navigation members with a document type and series, so both
		/// forms are available on IDocumentService; the base versions take no such scope.
		/// </summary>
		Task<Document?> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
		Task<Document?> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
		Task<Document?> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
		Task<Document?> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null);
	}
}
