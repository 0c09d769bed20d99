/*
 * Document header with a required type id and optional links to a series, status, supplier,
 * customer, origin and destination locations and a related document; DocumentLines starts as an
 * empty list.
 */
namespace Shared.Data.Entities
{
	public class Document : BaseEntity
	{
		public Guid DocumentTypeId { get; set; }
		public Guid? SeriesId { get; set; }
		public Guid? DocumentStatusId { get; set; }
		public Guid? SupplierId { get; set; }
		public Guid? CustomerId { get; set; }
		public Guid? OriginLocationId { get; set; }
		public Guid? DestinationLocationId { get; set; }
		public Guid? RelatedDocumentId { get; set; }
		public DateTime Date { get; set; }
		public string? Barcode { get; set; }
		public List<DocumentLine> DocumentLines { get; set; } = [];
	}
}
