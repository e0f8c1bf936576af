/*
 * Splits one trimmed robots.txt line into a directive type and a value. A line starting with '#'
 * is a comment, and text after any later '#' is dropped. The keyword before the first ':' is
 * matched case-insensitively, and the value is the trimmed text after it.
 */
using System;

namespace BrameVel.Spider
{
	internal class RobotCommand
	{
		private DirectiveType command;

		private string cmdValue = string.Empty;

		public DirectiveType Command
		{
			get
			{
				return this.command;
			}
		}

		public string Value
		{
			get
			{
				return this.cmdValue;
			}
		}

		public RobotCommand(string commandLine)
		{
			int idx = commandLine.IndexOf('#');
			if (idx == 0)
			{
				command = DirectiveType.Comment;
			}
			else
			{
				// Strip comment
				if (idx != -1)
					commandLine = commandLine.Substring(0, idx);

				if (commandLine.Length > 0)
				{
					string[] tokens = commandLine.Split(':');
					command = GetCommandType(tokens[0]);
					if (tokens.Length > 1)
					{
						this.cmdValue = tokens[1].Trim();

						if ((command == DirectiveType.Allow || command == DirectiveType.Disallow || command == DirectiveType.Sitemap) &&
							(tokens.Length > 2))
						{
							// There was a colon in this URL.
							// For instance "Sitemap: http://www.google.com/robots.txt" would have been split at the 'http' colon,
							// so put it back together
							// http://code.google.com/web/controlcrawlindex/docs/robots_txt.html#directives
							this.cmdValue += ":" + string.Join(":", tokens, 2, tokens.Length - 2).Trim();
						}
					}
				}
			}
		}
		private DirectiveType GetCommandType(string cmd)
		{
			cmd = cmd.Trim().ToLowerInvariant();
			if (string.IsNullOrEmpty(cmd))
				return DirectiveType.Unknown;

			switch (cmd)
			{
				case "user-agent":
					return DirectiveType.UserAgent;
				case "disallow":
					return DirectiveType.Disallow;
				case "#":
					return DirectiveType.Comment;
				case "crawl-delay":
					return DirectiveType.CrawlDelay;
				case "allow":
					return DirectiveType.Allow;
				case "sitemap":
					return DirectiveType.Sitemap;
				default:
					break;
			}
			return DirectiveType.Unknown;
		}
	}
}
