/*
 * Checks one sitemap URL entry against one named rule. When the rule is broken it returns a
 * descriptor tied to the sitemap's Uri, the rule, and the loc element's line and position;
 * otherwise it returns null. Four rules look at the loc text as written: international host names,
 * unescaped path characters, fragments, and a missing root slash. Every other issue type yields
 * null here.
 */
using System;
using System.Globalization;
using BrameVel.Spider;

namespace BrameVel.BL.XmlSitemaps
{
	/// <summary>
	/// Message, severity and Count come from ValidationDescriptor. This class adds the sitemap and
	/// the kind of issue.
	/// </summary>
	public class SitemapValidationDescriptor : ValidationDescriptor
	{
		public SitemapValidationDescriptor(Uri sitemapUri)
		{
			SitemapUri = sitemapUri;
		}
		public Uri SitemapUri { get; private set; }

		public EnumIssueType IssueType { get; set; }

		public enum EnumIssueType
		{
			SchemaValidation,
			WrongContentType,
			WrongEncoding,
			SizeExceedingLimitMB,
			XmlValidationException,
			InfoSitemapType,
			InfoValidationCompleted,
			InvalidAbsUrl,
			OutOfDomainAuth,
			LocOutOfFolder,
			ExceedingMaxUrlsLimit,
			IdnToBePunyCoded,
			PathToBePercentEncoded,
			NoHashInUrlIfNotPrettyUrl,
			RootPathNeedsTrailingSlash,
			LocAlreadyPresent,
			HintDefPriority,
			HintZeroPriority,
			HintPriorityOmittable,
			HintChangeFrequencyOmittable
		}

		public static SitemapValidationDescriptor PerformValidationRule(SitemapUrl smUrl, EnumIssueType rule, Uri sitemapUri)
		{
			switch (rule)
			{
				case EnumIssueType.IdnToBePunyCoded:
					// Each rule returns null when the entry, its parsed Loc or its loc text is
					// missing.
					if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
						return null;

					// A loc that already contains an "xn--" label is taken as converted and is not
					// checked.
					if (smUrl.LocString.IndexOf("xn--", StringComparison.InvariantCultureIgnoreCase) == -1)
					{
						Uri u;
						if (!Uri.TryCreate(smUrl.LocString, UriKind.Absolute, out u))
						{
							return null;
						}
						string original = u.Host;

						var pcIdnMapping = new System.Globalization.IdnMapping();
						string converted = pcIdnMapping.GetAscii(original);
						// IdnMapping.GetAscii leaves an all-ASCII host unchanged, so a difference
						// means the host holds characters that need Punycode. The message shows
						// both forms.
						if (converted != original)
						{
							SitemapValidationDescriptor sitemapValidationDescriptor = new SitemapValidationDescriptor(sitemapUri)
							{
								Message = string.Format(CultureInfo.CurrentCulture, BLStrings.XmlValidatorLocIdnToBePunyCoded, original, converted),
								IssueType = rule,
								Severity = BrameVel.BL.ValidationDescriptor.SeverityType.Error,
								FirstOccurrenceLineNumber = smUrl.LocLine.Value,
								FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
								Count = -1
							};
							return sitemapValidationDescriptor;
						}
					}
					return null;

				case EnumIssueType.PathToBePercentEncoded:
					if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
						return null;

					string sep = "://";
					int schemeStart = smUrl.LocString.IndexOf(sep, StringComparison.InvariantCultureIgnoreCase);
					if (schemeStart == -1)
						return null;

					// The path starts at the first '/' after the scheme separator. A loc with no
					// such slash has nothing to compare.
					int pathStart = smUrl.LocString.IndexOf("/", schemeStart + sep.Length, StringComparison.InvariantCultureIgnoreCase);
					if (pathStart == -1)
						return null;

					string path = smUrl.LocString.Substring(pathStart);

					int hashix = path.IndexOf('#');
					if (hashix != -1)
					{
						path = path.Substring(0, hashix);
					}
					string urlientPath = smUrl.Loc.PathAndQuery;
					if (string.Compare(path, urlientPath, StringComparison.InvariantCultureIgnoreCase) != 0)
					{
						SitemapValidationDescriptor sitemapValidationDescriptor = new SitemapValidationDescriptor(sitemapUri)
						{
							Message = BLStrings.XmlValidatorPathToBePercentEncoded,
							IssueType = rule,
							Severity = BrameVel.BL.ValidationDescriptor.SeverityType.Error,
							FirstOccurrenceLineNumber = smUrl.LocLine.Value,
							FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
							Count = -1
						};
						return sitemapValidationDescriptor;
					}
					return null;

				case EnumIssueType.NoHashInUrlIfNotPrettyUrl:
					if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
						return null;

					int hi = smUrl.LocString.IndexOf('#');
					if (hi != -1)
					{
						int hip = smUrl.LocString.IndexOf('!', hi);
						// A '#' directly followed by '!' is an allowed hash-bang URL; any other
						// fragment draws a warning. Example: "/page#!/x" passes and "/page#top"
						// does not.
						if (hip == hi + 1)
						{
							return null;
						}

						SitemapValidationDescriptor sitemapValidationDescriptor = new SitemapValidationDescriptor(sitemapUri)
						{
							Message = BLStrings.XmlValidatorNoHashInUrlIfNotPrettyUrl,
							IssueType = rule,
							Severity = BrameVel.BL.ValidationDescriptor.SeverityType.Warning,
							FirstOccurrenceLineNumber = smUrl.LocLine.Value,
							FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
							Count = -1
						};
						return sitemapValidationDescriptor;
					}
					return null;

				case EnumIssueType.RootPathNeedsTrailingSlash:
					if (smUrl == null || smUrl.Loc == null || smUrl.LocString == null)
						return null;

					string locUrl = smUrl.LocString;

					// The query, then the fragment, is cut off so that a '/' inside either cannot
					// count as the root slash.
					int qix = locUrl.IndexOf('?');
					if (qix != -1)
					{
						locUrl = locUrl.Substring(0, qix);
					}

					int six = locUrl.IndexOf('#');
					if (six != -1)
					{
						locUrl = locUrl.Substring(0, six);
					}

					string spr = "://";
					int schemeIndex = locUrl.IndexOf(spr, StringComparison.InvariantCultureIgnoreCase);
					if (schemeIndex == -1)
						return null;

					int firstSlash = locUrl.IndexOf("/", schemeIndex + spr.Length, StringComparison.InvariantCultureIgnoreCase);
					if (firstSlash == -1)
					{
						SitemapValidationDescriptor sitemapValidationDescriptor = new SitemapValidationDescriptor(sitemapUri)
						{
							Message = BLStrings.XmlValidatorRootPathNeedsTrailingSlash,
							IssueType = rule,
							Severity = BrameVel.BL.ValidationDescriptor.SeverityType.Warning,
							FirstOccurrenceLineNumber = smUrl.LocLine.Value,
							FirstOccurrenceLinePosition = smUrl.LocPosition.Value,
							Count = -1
						};
						return sitemapValidationDescriptor;
					}

					return null;

				default:
					return null;
			}
		}
	}
}
