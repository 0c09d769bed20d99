/*
 * Sort key expression with a direction; KeySelector starts null despite its type.
 */
using System.Linq.Expressions;

namespace Shared.Data.Common
{
	public class OrderCriterion<T>
	{
		public Expression<Func<T, object>> KeySelector { get; set; } = null!;
		public bool Descending { get; set; }
	}
}
