/*
 * Per-product record of incoming, outgoing and balance quantities, compared by value.
 */
namespace Shared.Data.Models
{
	public record StockBalance(Guid ProductId, double Incoming, double Outgoing, double Balance);
}
