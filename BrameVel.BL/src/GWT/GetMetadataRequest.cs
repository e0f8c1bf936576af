/*
 * Builds an Indexing API metadata lookup for a single URL by setting the inherited Url property
 * from the constructor argument.
 */
namespace BrameVel.BL.GWT
{
    public class GetMetadataRequest : Google.Apis.Indexing.v3.UrlNotificationsResource.GetMetadataRequest
    {
        public GetMetadataRequest(Google.Apis.Services.IClientService service, string url) : base(service)
        {
            Url = url;
        }
    }
}
