/*
 * Reads the member name from a lambda such as () => Foo; a null expression or a body that is not a
 * member access, like a method call, yields an empty string.
 */
using System.Linq.Expressions;

namespace BrameVel.Spider
{
	public static class ObjectTrait
	{
		public static string ExtractPropertyName<T>(this object @this, Expression<System.Func<T>> propertyExpression)
		{
			if (propertyExpression == null)
				return string.Empty;

			MemberExpression body = propertyExpression.Body as MemberExpression;
			if (body == null)
				return string.Empty;

			return body.Member.Name;
		}
	}
}
