/*
 * Nullable product and handling unit type ids for listing those mappings.
 */
namespace Shared.Data.Filters
{
	public class ProductHandlingUnitTypeMappingFilter
	{
		public Guid? ProductId { get; set; }
		public Guid? HandlingUnitTypeId { get; set; }
	}
}
