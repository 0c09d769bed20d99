/*
 * Company entity holding an optional name and VAT number.
 */
namespace Shared.Data.Entities
{
	public class Company : BaseEntity
	{
		public string? Name { get; set; }
		public string? VatNumber { get; set; }
	}
}
