/*
 * Reads the application's custom filter collection; if the read fails with an unsupported project
 * path anywhere in the exception's inner chain, it shows that error on the main form and returns
 * null, otherwise it rethrows.
 */
using System;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
	public static class CustomFiltersHelper
	{
		public static ICustomFilterCollection<CustomFilter> GetCustomFilters()
		{
			try
			{
				return TheApp.Instance.CustomFilters;
			}
			catch (Exception e)
			{
				// ReSharper disable once CSharpWarnings::CS0219
				for (var ex = e; ex != null; ex = ex.InnerException)
				{
					if (ex is Spider.Exceptions.NotSupportedProjectFilePathException)
					{
						TheApp.Instance.CommonUIHelper.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, ex);
						return null;
					}
				}
				throw;
			}
		}
	}
}
