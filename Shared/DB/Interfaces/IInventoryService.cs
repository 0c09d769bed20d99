/*
 * Read-only stock queries derived from documents: stock levels per product and location, the
 * handling units in a location, one product's movement history and balance, and current totals for
 * a set of products.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;

namespace Shared.DB.Interfaces
{
	public interface IInventoryService
	{
		Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null);
		Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, string[]? includes = null);
		Task<List<StockMovement>> GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null);
		Task<StockBalance> GetStockBalanceAsync(Guid productId);
		Task<Dictionary<Guid, double>> GetCurrentStockForProductsAsync(List<Guid> productIds);
	}
}
