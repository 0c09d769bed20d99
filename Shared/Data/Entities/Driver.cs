/*
 * Driver entity holding only an optional name beyond the base fields.
 */
namespace Shared.Data.Entities
{
	public class Driver : BaseEntity
	{
		public string? Name { get; set; }
	}
}
