/*
 * The Google credentials a site lookup may use: an OAuth access token for the plain HTTP calls,
 * and the Google Cloud client id and secret or a service account JSON for the client library.
 */
namespace BrameVel.BL.GWT
{
    public class GCredentials
    {
        public string AccessToken { get; set; }
        public string GCPClientId { get; set; }
        public string GCPClientSecret { get; set; }
        public string GCPJsonServiceAccount { get; set; }
    }
}
