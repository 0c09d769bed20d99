/*
 * Egg grader entity with code, name and an optional grader type id.
 */
namespace Shared.Data.Entities
{
	public class EggGrader : BaseEntity
	{
		public string? Code { get; set; }
		public string? Name { get; set; }
		public Guid? EggGraderTypeId { get; set; }
	}
}
