/*
 * Handling unit type entity with only an optional name field.
 */
namespace Shared.Data.Entities
{
	public class HandlingUnitType : BaseEntity
	{
		public string? Name { get; set; }
	}
}
