/*
 * Egg grader type entity carrying just an optional name.
 */
namespace Shared.Data.Entities
{
	public class EggGraderType : BaseEntity
	{
		public string? Name { get; set; }
	}
}
