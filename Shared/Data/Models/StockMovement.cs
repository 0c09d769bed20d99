/*
 * One document's quantity at an optional location on a given date, held as a record.
 */
namespace Shared.Data.Models
{
	public record StockMovement(Guid DocumentId, DateTime Date, Guid? LocationId, double Quantity);
}
