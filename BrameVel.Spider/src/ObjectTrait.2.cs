/*
 * Returns the member name from a lambda such as () => Foo, or an empty string for a null
 * expression or a body that is not a member access.
 */
using System;
using System.Linq.Expressions;

namespace BrameVel.Spider
{
static public class ObjectTrait
{

	public static string ExtractPropertyName<T>( this object @this, Expression<Func<T>> propertyExpression)
	{
		if (propertyExpression == null)
		{
			return string.Empty;
		}

		var memberExpression = propertyExpression.Body as MemberExpression;
		if (memberExpression == null)
		{
			return string.Empty;
		}

		return memberExpression.Member.Name;
	}
}
}
