/*
 * Event data that hands a list of indexing result rows to progress subscribers; the constructor
 * stores the list reference, and Results returns that same instance.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.GIA;

namespace BrameVel.BL.GWT
{
	public class IndexingAPIProgressEventArgs : EventArgs
	{
		private List<GIndexingAPIRow> results;
		public IndexingAPIProgressEventArgs(List<GIndexingAPIRow> results)
		{
			this.results = results;
		}
		public List<GIndexingAPIRow> Results
		{
			get
			{
				return results;
			}
		}
	}
}
