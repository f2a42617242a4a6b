/*
 * A root-path option for email content that inherits all path behavior from Include_FullPath,
 * since it does not override JoinPath. The copy constructor passes the original to the base, and
 * ToString prints inherited members under this record's name.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autofac;


using CsvHelper;
using Framework;
using Framework.Errors;

namespace UniversalMigrator.Agents
{
	public record Include_EmailContent_RootPath : Include_FullPath
	{
		public Include_EmailContent_RootPath()
		{
		}

		protected Include_EmailContent_RootPath(Include_EmailContent_RootPath original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_EmailContent_RootPath");
			builder.Append(" { ");
			if (PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}
	}
	
}
