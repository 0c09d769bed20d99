/*
 * Lot entity with a code and optional lot type and product ids.
 */
namespace Shared.Data.Entities
{
	public class Lot : BaseEntity
	{
		public string? Code { get; set; }
		public Guid? LotTypeId { get; set; }
		public Guid? ProductId { get; set; }
	}
}
