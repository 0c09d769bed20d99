/*
 * Quantity of a product at a location; LocationService drops levels whose LocationId is null.
 */
namespace Shared.Data.Models
{
	public record StockLevel(Guid ProductId, Guid? LocationId, double Quantity);
}
