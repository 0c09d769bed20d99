/*
 * Pairs a document type with a document status and three flags: incoming move, outgoing move and
 * cancelable.
 */
namespace Shared.Data.Entities
{
	public class DocumentTypeDocumentStatusMapping : BaseEntity
	{
		public Guid DocumentTypeId { get; set; }
		public Guid DocumentStatusId { get; set; }
		public bool MovesIncoming { get; set; }
		public bool MovesOutgoing { get; set; }
		public bool CanBeCanceled { get; set; }
	}
}
