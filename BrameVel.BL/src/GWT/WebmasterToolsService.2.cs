/*
 * Wraps three authorized HTTPS calls: listing the Search Console sites, running a page-level
 * search analytics query, and reading the signed-in user's profile. Each call sends the stored
 * token as a Bearer header and routes through the optional Proxy. It reads the whole response as
 * UTF-8 and hands the text to the matching type's JSON parser. SetAuthenticationToken must run
 * before any call; an unset token sends a header of just "Bearer ".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.IO;
using System.Reflection;
using System.Web;

namespace BrameVel.BL.GWT
{
	public class WebmasterToolsService
	{
		private string authToken;

		public void SetAuthenticationToken(string authToken)
		{
			this.authToken = authToken;
		}

		/// <summary>
		/// Null by default, which the requests copy unchanged; when set, every request goes through
		/// it.
		/// </summary>
		public IWebProxy Proxy
		{
			get;
			set;
		}

		/// <summary>
		/// A non-success status makes GetResponse throw, so errors reach the caller instead of an
		/// empty list.
		/// </summary>
		public IList<Site> GetSites()
		{
			var url = "https://www.googleapis.com/webmasters/v3/sites";

			string responseBody;

			var encoding = Encoding.UTF8;

			var webRequest = WebRequest.Create(url) as HttpWebRequest;
			webRequest.Headers.Add("Authorization", "Bearer " + authToken);
			webRequest.Proxy = this.Proxy;

			using (var webResponse = webRequest.GetResponse() as HttpWebResponse)
			using (var responseStream = webResponse.GetResponseStream())
			using (var reader = new StreamReader(responseStream, encoding))
			{
                responseBody = reader.ReadToEnd();
            }

			return Site.FromJsonCollection(responseBody);
		}

				/// <summary>
				/// Builds the JSON body by hand, grouped only by page, then POSTs it to the
				/// property's query endpoint and parses the returned rows.
				/// </summary>
				public IList<SearchAnalyticsRow> GetSearchAnalyticsData(SearchAnalyticsCriteria saeCriteria)
		{
			string url = "https://www.googleapis.com/webmasters/v3/sites/{0}/searchAnalytics/query";

			var encodedProperty = GetEncodedProperty(saeCriteria.Property);
			var jsonQuery = new StringBuilder();
			jsonQuery.AppendLine("{");
			jsonQuery.AppendLine("\"dimensions\": [\"page\"],");
			jsonQuery.AppendLine("\"startDate\": \"" + GetOrderedDateString(saeCriteria.Start) + "\",");
			jsonQuery.AppendLine("\"endDate\": \"" + GetOrderedDateString(saeCriteria.End) + "\",");
			jsonQuery.AppendLine("\"rowLimit\": " + saeCriteria.RowLimit.ToString(CultureInfo.InvariantCulture) + ",");
			jsonQuery.AppendLine("\"startRow\": " + saeCriteria.StartRow.ToString(CultureInfo.InvariantCulture) + ",");
			// This member has no trailing comma because the filter block below may or may not
			// follow.
			jsonQuery.AppendLine("\"searchType\": \"" + saeCriteria.SearchType.ToString().ToLowerInvariant() + "\"");

			var filters = new List<SearchAnalyticsCriteria.Filter>();
			// AllDevices means no device restriction, so no filter is written and the
			// dimensionFilterGroups block may be left out entirely.
			if (saeCriteria.Device != SearchAnalyticsCriteria.EnumDevice.AllDevices)
			{
				filters.Add(new SearchAnalyticsCriteria.Filter()
				{
					Dimension = SearchAnalyticsCriteria.EnumDimension.Device,
					Operator = SearchAnalyticsCriteria.EnumOperator.equals,
					Expression = saeCriteria.Device.ToString()
				});
			}
			// Both a null country and Worldwide skip the filter; otherwise the filter matches on
			// the three-letter code.
			if (saeCriteria.Country != null && saeCriteria.Country != ISO3166CountryDescriptor.Worldwide)
			{
				filters.Add(new SearchAnalyticsCriteria.Filter()
				{
					Dimension = SearchAnalyticsCriteria.EnumDimension.Country,
					Operator = SearchAnalyticsCriteria.EnumOperator.equals,
					Expression = saeCriteria.Country.Alpha3Code
				});
			}
			if (saeCriteria.QueryFilters != null && saeCriteria.QueryFilters.Count > 0)
			{
				// Caller filters come after the device and country ones, and all of them share one
				// group.
				filters.AddRange(saeCriteria.QueryFilters);
			}
			if (filters.Count > 0)
			{
				// Supplies the comma missing after searchType, so the JSON stays valid only when
				// filters exist.
				jsonQuery.AppendLine(",");
				jsonQuery.AppendLine(" \"dimensionFilterGroups\": [");
				jsonQuery.AppendLine("  {");
				jsonQuery.AppendLine("   \"filters\": [");
				for (int i = 0; i < filters.Count; i++)
				{
					var filter = filters[i];
					jsonQuery.AppendLine("    {");
					jsonQuery.AppendLine("     \"dimension\": \"" + filter.Dimension.ToString().ToLowerInvariant() + "\",");
					jsonQuery.AppendLine("     \"operator\": \"" + filter.Operator.ToString() + "\",");
					// The expression is escaped as a JSON string, so a quote or backslash inside a
					// query filter stays part of the value.
					jsonQuery.AppendLine("     \"expression\": \"" + HttpUtility.JavaScriptStringEncode(filter.Expression) + "\"");
					jsonQuery.AppendLine("    }");
					// Separators go between filters only, so two filters yield exactly one comma
					// line.
					if (i < filters.Count - 1)
					{
						jsonQuery.AppendLine("    ,");
					}
				}
				jsonQuery.AppendLine("   ]");
				jsonQuery.AppendLine("  }");
				jsonQuery.AppendLine(" ]");
			}
			jsonQuery.AppendLine("}");

			var jsonQueryAsString = jsonQuery.ToString();

			// The property is URL-encoded before it goes into the path, so a property containing
			// ':' or '/' is sent with those characters as escape sequences.
			var requestUrl = string.Format(CultureInfo.InvariantCulture, url, encodedProperty);
			var webRequestUri = new Uri(requestUrl);
			// By default the Uri class will .Unescape() the path and force back slashes to be forward slashes
			// This will cause double-encoded url section to be decoded - which isn't what we want
			// The solution is to use reflection to access the internal parser settings and prevent that conversion
			ForceCanonicalPathAndQuery(webRequestUri);

			string responseBody;

			var encoding = Encoding.UTF8;

			var webRequest = WebRequest.Create(webRequestUri) as HttpWebRequest;
			webRequest.ContentType = "application/json";
			webRequest.Method = "POST";
			webRequest.Accept = "application/json";
			webRequest.Headers.Add("Authorization", "Bearer " + authToken);
			webRequest.Proxy = this.Proxy;

			// Disposing the writer closes the request stream, which must happen before GetResponse
			// is called.
			using (var writer = new StreamWriter(webRequest.GetRequestStream()))
			{
				writer.Write(jsonQueryAsString);
			}

			using (var webResponse = webRequest.GetResponse() as HttpWebResponse)
			using (var responseStream = webResponse.GetResponseStream())
			using (var reader = new StreamReader(responseStream, encoding))
			{
				responseBody = reader.ReadToEnd();
			}

			return SearchAnalyticsRow.FromJsonCollection(responseBody);
		}

		/// <summary>
		/// UrlEncode turns ':' into %3a and '/' into %2f, and turns a space into '+'.
		/// </summary>
		private static string GetEncodedProperty(string property)
		{
			return HttpUtility.UrlEncode(property);
		}

		/// <summary>
		/// Mutates the passed Uri in place, so it must run before the Uri is handed to
		/// WebRequest.Create.
		/// </summary>
		private void ForceCanonicalPathAndQuery(Uri uri)
		{
			string paq = uri.PathAndQuery; // need to access PathAndQuery
			FieldInfo flagsFieldInfo = typeof(Uri).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
			ulong flags = (ulong)flagsFieldInfo.GetValue(uri);
			flags &= ~((ulong)0x30); // Flags.PathNotCanonical|Flags.QueryNotCanonical
			flagsFieldInfo.SetValue(uri, flags);
		}

		/// <summary>
		/// The "u" pattern yields "yyyy-MM-dd HH:mm:ssZ", so the first ten characters are the
		/// "yyyy-MM-dd" date the API expects; the time is not shifted to UTC first.
		/// </summary>
		private static string GetOrderedDateString(DateTime dateTime)
		{
			return dateTime.ToString("u").Substring(0,10);
		}	

		/// <summary>
		/// Uses the OAuth2 userinfo endpoint instead of the webmasters API, so the token must also
		/// carry permission to read the profile.
		/// </summary>
		public UserInfo GetUserInfo()
		{
			string url = "https://www.googleapis.com/oauth2/v3/userinfo";

			string responseBody;

			var encoding = Encoding.UTF8;

			var webRequest = WebRequest.Create(url) as HttpWebRequest;
			webRequest.Headers.Add("Authorization", "Bearer " + authToken);
			webRequest.Proxy = this.Proxy;

			using (var webResponse = webRequest.GetResponse() as HttpWebResponse)
			using (var responseStream = webResponse.GetResponseStream())
			using (var reader = new StreamReader(responseStream, encoding))
			{
				responseBody = reader.ReadToEnd();
			}

			return UserInfo.FromJsonString(responseBody);
		}
	}
}
