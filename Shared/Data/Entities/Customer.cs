/*
 * Customer entity with optional code, name and VAT number fields.
 */
namespace Shared.Data.Entities
{
	public class Customer : BaseEntity
	{
		public string? Code { get; set; }
		public string? Name { get; set; }
		public string? VatNumber { get; set; }
	}
}
