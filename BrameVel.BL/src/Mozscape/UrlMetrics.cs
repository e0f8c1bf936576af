/*
 * The URL metrics columns of the Moz links API. Each member is the column's bit; the flags of a
 * request are OR-ed together and sent as the "Cols" number.
 */
using System;

namespace BrameVel.BL.Mozscape
{
    [Flags]
    public enum UrlMetrics : long
    {
        Title = 1,                                      // ut
        SubdomainExternalLinks = 64,                    // feid
        RootDomainExternalLinks = 128,                  // peid
        AllRootDomainsLinkingToRootDomain = 8192,       // pid
        StsHeader = 268435456,
        HTTPStatusCode = 536870912,                     // us
        OriginalHTTPStatusCode = 1073741824,
        RootDomainsLinkingToSubdomain = 17179869184     // fipl
    }
}
