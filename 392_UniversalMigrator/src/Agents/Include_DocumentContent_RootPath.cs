/*
 * A root-path option for document content with no JoinPath override, so its paths come straight
 * from Include_FullPath with no cache subfolder in front. The copy constructor defers to the base,
 * and ToString prints the inherited members under this name.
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
	public record Include_DocumentContent_RootPath : Include_FullPath
	{
		public Include_DocumentContent_RootPath()
		{
		}

		protected Include_DocumentContent_RootPath(Include_DocumentContent_RootPath original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_DocumentContent_RootPath");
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
