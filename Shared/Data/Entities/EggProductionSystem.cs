/*
 * Egg production system entity; locations reference it through EggProductionSystemId.
 */
namespace Shared.Data.Entities
{
	public class EggProductionSystem : BaseEntity
	{
		public string? Code { get; set; }
		public string? Name { get; set; }
	}
}
