/*
 * Computes stock from documents instead of reading a stock table. GetMovesAsync joins document
 * lines with their documents and the mapping for each document's type and status, turning each
 * line into signed movements: plus the quantity at the destination when MovesIncoming is set,
 * minus it at the origin when MovesOutgoing is set. The public methods aggregate these movements
 * in memory by product, location or date on every call. Handling units in a location come from the
 * handling unit service instead.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.DB.Interfaces;

namespace Shared.DB.Services
{
	public class InventoryService : IInventoryService
	{
		private readonly AppDbContext _context;
		/// <summary>
		/// Used only to list the handling units of a location.
		/// </summary>
		private readonly IHandlingUnitService _handlingUnitService;

		public InventoryService(AppDbContext context, IHandlingUnitService handlingUnitService)
		{
			_context = context;
			_handlingUnitService = handlingUnitService;
		}

		/// <summary>
		/// Product narrowing happens in SQL, while location narrowing and grouping by product and
		/// location happen in memory; +10 into L1 and −4 out of L1 give 6 at L1, and totals of 0
		/// are dropped.
		/// </summary>
		public async Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null)
		{
			var moves = await GetMovesAsync(filter?.ProductId);
			return moves
				.Where(m => filter?.LocationId is null || m.Movement.LocationId == filter.LocationId)
				.GroupBy(m => (m.ProductId, m.Movement.LocationId))
				.Select(g => new StockLevel(g.Key.ProductId, g.Key.LocationId, g.Sum(m => m.Movement.Quantity)))
				.Where(s => s.Quantity != 0)
				.ToList();
		}

		/// <summary>
		/// The filter sets LocationId only, which BaseService.Query turns into a LocationId
		/// condition.
		/// </summary>
		public Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, string[]? includes = null)
			=> _handlingUnitService.GetAllAsync(new HandlingUnitFilter { LocationId = locationId }, includes);

		/// <summary>
		/// From and To are inclusive; an unset bound or a null filter leaves that side open, and
		/// results are sorted by document date.
		/// </summary>
		public async Task<List<StockMovement>> GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null)
		{
			var moves = await GetMovesAsync(productId);
			return moves.Select(m => m.Movement)
				.Where(m => (filter?.From is null || m.Date >= filter.From)
					&& (filter?.To is null || m.Date <= filter.To)
					&& (filter?.LocationId is null || m.LocationId == filter.LocationId))
				.OrderBy(m => m.Date)
				.ToList();
		}

		/// <summary>
		/// Moves of +10, +5 and −3 give incoming 15, outgoing 3 and balance 12; a line counted both
		/// in and out adds to both sides.
		/// </summary>
		public async Task<StockBalance> GetStockBalanceAsync(Guid productId)
		{
			var quantities = (await GetMovesAsync(productId)).Select(m => m.Movement.Quantity).ToList();
			var incoming = quantities.Where(q => q > 0).Sum();
			var outgoing = -quantities.Where(q => q < 0).Sum();
			return new StockBalance(productId, incoming, outgoing, incoming - outgoing);
		}

		/// <summary>
		/// All moves of all products are loaded once, then summed per id; Distinct keeps
		/// ToDictionary from throwing on repeated ids, and an id without moves maps to 0.
		/// </summary>
		public async Task<Dictionary<Guid, double>> GetCurrentStockForProductsAsync(List<Guid> productIds)
		{
			var moves = await GetMovesAsync(null);
			return productIds.Distinct().ToDictionary(id => id, id => moves.Where(m => m.ProductId == id).Sum(m => m.Movement.Quantity));
		}

		/// <summary>
		/// Every stock move of the document lines whose document type and status map to MovesIncoming
		/// (into the destination location) or MovesOutgoing (out of the origin location).
		/// </summary>
		private async Task<List<(Guid ProductId, StockMovement Movement)>> GetMovesAsync(Guid? productId)
		{
			// A line is kept only when a mapping matches its document's type and status and has at
			// least one flag set.
			var query = from line in _context.DocumentLines
						join document in _context.Documents on line.DocumentId equals document.Id
						from mapping in _context.DocumentTypeDocumentStatusMappings
						where mapping.DocumentTypeId == document.DocumentTypeId && mapping.DocumentStatusId == document.DocumentStatusId
							&& (mapping.MovesIncoming || mapping.MovesOutgoing)
						select new { line.ProductId, line.Quantity, document.Id, document.Date, document.OriginLocationId, document.DestinationLocationId, mapping.MovesIncoming, mapping.MovesOutgoing };
			// Applied before loading, so only that product's rows are read.
			if (productId is not null)
				query = query.Where(x => x.ProductId == productId);

			var moves = new List<(Guid ProductId, StockMovement Movement)>();
			foreach (var x in await query.ToListAsync())
			{
				// With both flags set, one line yields two moves: +Quantity at the destination and
				// −Quantity at the origin.
				if (x.MovesIncoming)
					moves.Add((x.ProductId, new StockMovement(x.Id, x.Date, x.DestinationLocationId, x.Quantity)));
				if (x.MovesOutgoing)
					moves.Add((x.ProductId, new StockMovement(x.Id, x.Date, x.OriginLocationId, -x.Quantity)));
			}
			return moves;
		}
	}
}
