/*
 * Describes validation messages and collects them for HTML documents and ASP.NET view state.
 * ValidationDescriptor holds a message, a severity, the first-occurrence position and a Count that
 * raises change notifications. HtmlValidationDescriptor turns the parse errors HtmlAgilityPack
 * recorded on a document into a list of descriptors followed by info entries, and formats some
 * messages with a tag name pulled from the parser's reason text. ViewStateDescriptor finds the
 * __VIEWSTATE field in a parsed page, recovers its value from the raw HTML when the page was
 * truncated, and decodes the base64 value as UTF-8 text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Linq;
using System;
using System.Text;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;
using System.Globalization;
using HtmlAgilityPack;
using BrameVel.BL.Filters;
using BrameVel.Spider;

namespace BrameVel.BL
{
	public class ValidationDescriptor : INotifyPropertyChanged
	{
		/// <summary>
		/// Computed once into a static field, so every Count change notification reuses the same
		/// property name string.
		/// </summary>
		private static string InitCountPropertyName()
		{
			ValidationDescriptor dummy = null;
			string pnc = ObjectTrait.ExtractPropertyName(dummy, () => dummy.Count);
			return pnc;
		}

		public virtual string Message { get; set; }
		public SeverityType Severity { get; set; }
		public int FirstOccurrenceLineNumber { get; set; }
		public int FirstOccurrenceLinePosition { get; set; }

		private int count;
		private static readonly string countPropertyName = InitCountPropertyName();
		public int Count
		{
			get { return count; }
			set
			{
				// Notifies only when the value actually changes.
				if (count != value)
				{
					count = value;
					RaisePropertyChanged(countPropertyName);
				}
			}
		}

		#region INotifyPropertyChanged part
		#region INotifyPropertyChanged imp
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
				// Each handler is started with BeginInvoke, so the setter does not wait for
				// handlers and they may run on another thread.
				foreach (PropertyChangedEventHandler h in handler.GetInvocationList())
				{
					h.BeginInvoke(this, e, null, null);
				}

			}
		}

		#endregion

		#endregion

		public enum SeverityType
		{
			Error,
			Warning,
			Info
		}
	}

	public class HtmlValidationDescriptor : ValidationDescriptor
	{

		public class HtmlValidationResults
		{
			public List<ValidationDescriptor> ParseErrors { get; set; }

			public int ErrorsCount { get; set; }
			public int WarningsCount { get; set; }
			public int InfosCount { get; set; }

		}

		public bool CanViewInDom { get; private set; }
		public string TagName { get; private set; }

		private string originalMessage;
		private HtmlParseErrorCode errorCode;


		public override string Message
		{
			get
			{
				// Without a tag name, or for codes other than the three below, the raw parser text
				// set through Message is returned unchanged.
				if (TagName == null)
				{
					return originalMessage;
				}

				switch (errorCode)
				{
					case HtmlParseErrorCode.TagNotClosed:
						return string.Format(CultureInfo.CurrentCulture, BLStrings.HtmlParseErrorCodeTagNotClosed, TagName);

					case HtmlParseErrorCode.TagNotOpened:
						return string.Format(CultureInfo.CurrentCulture, BLStrings.HtmlParseErrorCodeTagNotOpened, TagName);

					case HtmlParseErrorCode.EndTagInvalidHere:
						return string.Format(CultureInfo.CurrentCulture, BLStrings.HtmlParseErrorCodeEndTagInvalidHere, TagName);

					default:
						return originalMessage;
				}
			}
			set
			{
				originalMessage = value;
			}
		}



		#region static

		internal static HtmlValidationResults GetParseErrors(HtmlDocument htmlDocument, bool truncated)
		{
			HtmlValidationResults results = new HtmlValidationResults();
			List<ValidationDescriptor> parseErrors = new List<ValidationDescriptor>();
			results.ParseErrors = parseErrors;

			// A null document or a missing error list gives an empty list and zero counts, with no
			// summary entry.
			if (htmlDocument != null && htmlDocument.ParseErrors != null)
			{
				int tagNotClosedErrors = 0;
				int realErrors = 0;
				int realWarnings = 0;
				int infosCount = 0;

				foreach (HtmlParseError item in htmlDocument.ParseErrors)
				{
					// EndTagNotRequired is dropped. Every other parse error is reported as an
					// Error and counted.
					if (item.Code != HtmlParseErrorCode.EndTagNotRequired)
					{
						ValidationDescriptor.SeverityType severity = ValidationDescriptor.SeverityType.Error;

						realErrors++;

						bool canView = false;
						// Only unclosed tags are flagged as viewable in the DOM, and they are
						// counted for the truncation note below.
						if (item.Code == HtmlParseErrorCode.TagNotClosed)
						{
							canView = true;
							tagNotClosedErrors++;
						}

						string tagName = ExtractTagName(item);

						// Count is -1 on these descriptors, and the parser's line position is
						// shifted by one.
						HtmlValidationDescriptor parseError = new HtmlValidationDescriptor()
						{
							Count = -1,
							Message = item.Reason,
							FirstOccurrenceLineNumber = item.Line,
							FirstOccurrenceLinePosition = item.LinePosition + 1,
							Severity = severity,
							CanViewInDom = canView,
							TagName = tagName,
							errorCode = item.Code
						};
						parseErrors.Add(parseError);
					}
				}

				// Unclosed tags on a truncated page may come from the cut, so an info entry says
				// so. Example: a truncated page with three errors, one of them TagNotClosed,
				// yields three errors, this note and the summary, with ErrorsCount 3 and
				// InfosCount 2.
				if (truncated && tagNotClosedErrors != 0)
				{
					var info = new ValidationDescriptor()
					{
						Message = BLStrings.HtmlValidatorValidationTruncated,
						Severity = ValidationDescriptor.SeverityType.Info,
						FirstOccurrenceLineNumber = -1,
						FirstOccurrenceLinePosition = -1,
						Count = -1
					};
					parseErrors.Add(info);
					++infosCount;
				}

				//add summary info
				{
					// The summary is always the last entry. Its template receives errors plus
					// warnings.
					int totalErrors = realErrors + realWarnings;

					string message = string.Format(CultureInfo.InvariantCulture, BLStrings.XmlValidatorValidationCompleted, totalErrors);
					ValidationDescriptor infoCompleted = new ValidationDescriptor()
					{
						Message = message,
						Severity = ValidationDescriptor.SeverityType.Info,
						FirstOccurrenceLineNumber = -1,
						FirstOccurrenceLinePosition = -1,
						Count = -1,
					};
					parseErrors.Add(infoCompleted);
					++infosCount;
				}

				results.ErrorsCount = realErrors;
				results.WarningsCount = realWarnings;
				results.InfosCount = infosCount;
			}
			return results;
		}

		private static string ExtractTagName(HtmlParseError item)
		{
			if (item == null || item.Reason == null)
			{
				return null;
			}

			// Charset mismatch reasons carry no tag, so no name is extracted.
			if (item.Code == HtmlParseErrorCode.CharsetMismatch)
			{
				return null;
			}

			return ExtractTagName(item.Reason);
		}

		/// <summary>
		/// Simple parsing
		/// </summary>
		/// <param name="reason"></param>
		/// <returns></returns>
		public static string ExtractTagName(string reason)
		{
			// Takes the text between the first '<' (skipping a '/' that follows it) and the next
			// '>', trims it, and keeps the part before the first whitespace. Example: "End tag
			// </div> was not found" gives "div" and "<a href='x'>" gives "a". No '<', or no later
			// '>', gives null.
			string tagName = null;
			int i1 = reason.IndexOf('<');
			if (i1 == -1)
			{
				return null;
			}
			int i2 = i1 + 1;
			if (i1 != -1 && reason.Length > i2 && reason[i2] == '/')
			{
				i1 = i2;
				i2++;
			}
			// Moves past the '<' or '/' only when another character follows, so the search for '>'
			// never starts past the end.
			if (i1 != -1 && reason.Length > i2)
			{
				i1 += 1;
			}
			int i0 = reason.IndexOf('>', i1);
			if (i0 == -1)
			{
				return null;
			}
			if (i1 != -1 && i0 != -1)
			{
				tagName = reason.Substring(i1, i0 - i1);
			}

			tagName = tagName.Trim();

			//find first whitespace - if so, truncate
			int fws = -1;
			int j = 0;
			foreach (char c in tagName)
			{
				if (char.IsWhiteSpace(c))
				{
					fws = j;
					break;
				}
				j++;
			}
			if (fws != -1)
			{
				tagName = tagName.Substring(0, fws);
			}

			return tagName;
		}

		#endregion


	}


	public class ViewStateDescriptor
	{
		public string Raw { get; set; }
		public string Decoded { get; set; }
		public int BytesNr { get; set; }
		public bool Truncated { get; set; }
		public bool Present{ get; set; }

		/// <summary>
		/// Private, so instances come only from Parse.
		/// </summary>
		ViewStateDescriptor()
		{
		}

		/// <summary>
		/// Parse from database
		/// </summary>
		/// <param name="pageHolder"></param>
		/// <returns></returns>
		public static ViewStateDescriptor Parse(PageHolder pageHolder)
		{
			ViewStateDescriptor viewState = new ViewStateDescriptor();

			CrawledPage Page = pageHolder.Page;
			// Pages that are not HTML or XHTML, or have no parsed DOM, yield an empty descriptor
			// with Present false.
			if (Page == null || (Page.PageType != EnumPageType.Html && Page.PageType != EnumPageType.Xhtml || pageHolder.Dom == null))
			{
				return viewState;
			}

			HtmlDocument doc = pageHolder.Dom;
			HtmlNode viewStateNode = doc.DocumentNode.SelectSingleNode("//*[@id=\"__VIEWSTATE\"]");

			if (viewStateNode != null)
			{
				viewState.Present = true;

				viewState.Raw = viewStateNode.GetAttributeValue("value", null);
				if (viewState.Raw == null)
				{
					// The field exists but has no value attribute, so Present is true and nothing
					// else is set.
					return viewState;
				}

				// On a truncated page the parser may return an empty value. The raw HTML is then
				// searched for the literal attribute text, matched case-insensitively.
				if (viewState.Raw == string.Empty && Page.Truncated)
				{
					string html = pageHolder.Html;

					string skey = "id=\"__VIEWSTATE\" value=\"";
					int skeyix = html.IndexOf(skey, StringComparison.InvariantCultureIgnoreCase);
					if (skeyix != -1)
					{
						skeyix += skey.Length;

						int skeyend = html.IndexOf('"', skeyix);
						string subval;
						// No closing quote means the value was cut off. The rest of the HTML is
						// kept and the descriptor is marked Truncated.
						if (skeyend == -1)
						{
							subval = html.Substring(skeyix);
							viewState.Truncated = true;
						}
						else
						{
							subval = html.Substring(skeyix, skeyend - skeyix);
						}
						viewState.Raw = subval;
					}
				}

				Encoding encoding = Encoding.UTF8;
				// BytesNr is the UTF-8 size of the encoded value, not of the decoded data.
				viewState.BytesNr = encoding.GetByteCount(viewState.Raw);

				// A cut-off value is left undecoded, so Decoded stays null.
				if (!viewState.Truncated)
				{
					byte[] data = Convert.FromBase64String(viewState.Raw);
					viewState.Decoded = encoding.GetString(data);
				}
			}
			return viewState;
		}
	}
}
