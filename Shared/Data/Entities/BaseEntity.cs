/*
 * Common Guid key and timestamps for entities; IsDeleted is not mapped, so it is never stored.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Shared.Data.Entities
{
	public abstract class BaseEntity
	{
		public Guid Id { get; set; }
		public DateTime CreatedAt { get; set; }
		public DateTime UpdatedAt { get; set; }
		[NotMapped]
		public bool IsDeleted { get; set; }
	}
}
