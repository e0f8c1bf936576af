/*
 * Defines heading levels from None through H6, and a link contract exposing its Uri, its absolute
 * URL string, its raw href and an internal flag.
 */
namespace BrameVel.BL.Descriptors
{
    using System;
    using BrameVel.Spider;

    public enum Heading
    {
        None,
        H1,
        H2,
        H3,
        H4,
        H5,
        H6
    };

    public interface ILink
    {
        Uri Url { get; }
        bool Internal { get; }
        string AbsoluteUrl { get; }
        string Href { get; }
    }
}
