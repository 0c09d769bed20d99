/*
 * Name-and-direction form of a sort key, which ToOrderCriterion turns into an expression tree.
 */
using System.Linq.Expressions;

namespace Shared.Data.Common
{
	public class SerializableOrderCriterion
	{
		public string PropertyName { get; set; } = string.Empty;
		public bool Descending { get; set; }

		public static OrderCriterion<T> ToOrderCriterion<T>(SerializableOrderCriterion criterion)
		{
			var parameter = Expression.Parameter(typeof(T), "x");
			// Converting to object boxes value-type properties so the lambda fits Func<T, object>;
			// a name that T lacks makes Expression.Property throw.
			var key = Expression.Convert(Expression.Property(parameter, criterion.PropertyName), typeof(object));
			return new OrderCriterion<T>
			{
				KeySelector = Expression.Lambda<Func<T, object>>(key, parameter),
				Descending = criterion.Descending
			};
		}
	}
}
