/*
 * A full-path option for a source file that adds no members and no JoinPath override, so it
 * resolves paths exactly as Include_FullPath does. ToString prints inherited members under this
 * record's name.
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
	public record Include_SourceFile_FullPath : Include_FullPath
	{
		public Include_SourceFile_FullPath()
		{
		}

		protected Include_SourceFile_FullPath(Include_SourceFile_FullPath original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_SourceFile_FullPath");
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
