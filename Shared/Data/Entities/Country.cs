/*
 * Country entity with Iso2 and Name fields, both nullable.
 */
namespace Shared.Data.Entities
{
	public class Country : BaseEntity
	{
		public string? Iso2 { get; set; }
		public string? Name { get; set; }
	}
}
