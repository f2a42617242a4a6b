/*
 * A path option for the copy of documents meant for people to read. JoinPath puts
 * Include_CachePath_Folders.Include_DocumentContent_HumanPath ("__DOCS_FOR_HUMANS") first and
 * hands the list to Include_FullPath.JoinPath.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autofac;


using CsvHelper;
using Framework;
using Framework.Errors;

namespace UniversalMigrator.Agents
{
	public record Include_DocumentContent_HumanPath : Include_FullPath
	{
		public Include_DocumentContent_HumanPath()
		{
		}

		protected Include_DocumentContent_HumanPath(Include_DocumentContent_HumanPath original) : base(original)
		{
		}

		
		/// <summary>
		/// ChildPath ["a"] yields ["__DOCS_FOR_HUMANS", "a"] for the base. EmptyIfNull is needed
		/// because AddRange throws on the default null argument.
		/// </summary>
		public override string JoinPath(IEnumerable<string> ChildPath = null)
		{
			var AllPaths = new List<string>(){Include_CachePath_Folders.Include_DocumentContent_HumanPath};
			AllPaths.AddRange(ChildPath.EmptyIfNull());
			return base.JoinPath(AllPaths);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_DocumentContent_HumanPath");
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
