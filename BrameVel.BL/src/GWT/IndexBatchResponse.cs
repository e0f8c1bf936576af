/*
 * Holds the outcome of a batch of indexing lookups, with notification metadata results and request
 * errors kept in separate lists.
 */
using System.Collections.Generic;

namespace BrameVel.BL.GWT
{
	class IndexBatchResponse
	{
		public List<Google.Apis.Indexing.v3.Data.UrlNotificationMetadata> Responses { get; set; }
		public List<Google.Apis.Requests.RequestError> Errors { get; set; }
	}
}
