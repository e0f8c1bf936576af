/*
 * Fetches the application's expression sets. If the failure, or any exception in its
 * InnerException chain, is a NotSupportedProjectFilePathException, it shows that exception over
 * the main form and returns null, so callers must handle a null result.
 */
using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
	public static class ExpressionsSetsHelper
	{
		public static IExpressionsSetCollection<ExpressionsSet> GetExpressionsSets()
		{
			try
			{
				return TheApp.Instance.ExpressionsSets;
			}
			catch (Exception ex)
			{
				// Walks the whole inner-exception chain so a wrapped project-path error is also
				// caught; any other failure is rethrown.
				for (Exception exception = ex; exception != null; exception = exception.InnerException)
				{
					if (exception is NotSupportedProjectFilePathException)
					{
                        TheApp.Instance.CommonUIHelper.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, exception);
						return null;
					}
				}
				throw ex;
			}
		}
	}
}
