/*
 * Event data that hands a list of URL inspection rows to progress subscribers; Results returns the
 * same list instance that was passed in.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.GWT
{
	public class UrlInspectionProgressEventArgs : EventArgs
	{
		private List<GSCUrlInspectionRow> results;
		public UrlInspectionProgressEventArgs(List<GSCUrlInspectionRow> results)
		{
			this.results = results;
		}
		public List<GSCUrlInspectionRow> Results
		{
			get
			{
				return results;
			}
		}
	}
}
