using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
	public static class ExpressionsSetsHelper
	{
		/// <summary>
		/// Gets expressions' sets wrapped by <see cref="IExpressionsSetCollection{T}"/> type.
		/// Returns <c>null</c> if the project file path is not supported.
		/// </summary>
		/// <returns></returns>
		public static IExpressionsSetCollection<ExpressionsSet> GetExpressionsSets()
		{
			try
			{
				return TheApp.Instance.ExpressionsSets;
			}
			catch (Exception ex)
			{
				// Walks the whole inner-exception chain, so a NotSupportedProjectFilePathException
				// is found even when wrapped by the property getter.
				for (Exception innerException = ex; innerException != null; innerException = innerException.InnerException)
				{
					if (innerException is NotSupportedProjectFilePathException)
					{
						TheApp.Instance.CommonUIHelper
							.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, innerException);
						return null;
					}
				}
				// Any other failure propagates to the caller; only the unsupported-path case is
				// turned into a null result.
				throw ex;
			}
		}
	}
}
