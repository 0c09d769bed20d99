/*
 * Supplier entity; products and documents can reference it through SupplierId.
 */
namespace Shared.Data.Entities
{
	public class Supplier : BaseEntity
	{
		public string? Code { get; set; }
		public string? Name { get; set; }
	}
}
