/*
 * A path option for cached document content. JoinPath starts the segment list with
 * Include_CachePath_Folders.Include_DocumentContent_CachePath ("__DOCS") and passes the extended
 * list to Include_FullPath.JoinPath.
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
	public record Include_DocumentContent_CachePath : Include_FullPath
	{
		public Include_DocumentContent_CachePath()
		{
		}

		protected Include_DocumentContent_CachePath(Include_DocumentContent_CachePath original) : base(original)
		{
		}

		
		/// <summary>
		/// ChildPath ["x.pdf"] becomes ["__DOCS", "x.pdf"] before the base join. A null ChildPath
		/// passes through EmptyIfNull because AddRange throws on null.
		/// </summary>
		public override string JoinPath(IEnumerable<string> ChildPath = null)
		{
			var AllPaths = new List<string>(){Include_CachePath_Folders.Include_DocumentContent_CachePath};
			AllPaths.AddRange(ChildPath.EmptyIfNull());
			return base.JoinPath(AllPaths);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_DocumentContent_CachePath");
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
