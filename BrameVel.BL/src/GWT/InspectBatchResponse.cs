/*
 * Holds the outcome of a batch of URL inspections, with successful inspection responses and
 * request errors kept in separate lists.
 */
using System.Collections.Generic;

namespace BrameVel.BL.GWT
{
	class InspectBatchResponse
	{
		public List<Google.Apis.SearchConsole.v1.Data.InspectUrlIndexResponse> Responses { get; set; }
		public List<Google.Apis.Requests.RequestError> Errors { get; set; }
	}
}
