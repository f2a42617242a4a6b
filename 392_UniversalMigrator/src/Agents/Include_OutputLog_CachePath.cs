/*
 * A path option for output logs. JoinPath puts
 * Include_CachePath_Folders.Include_OutputLog_CachePath ("__LOGS") ahead of the child segments and
 * lets Include_FullPath.JoinPath build the final path.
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
	public record Include_OutputLog_CachePath : Include_FullPath
	{
		public Include_OutputLog_CachePath()
		{
		}

		protected Include_OutputLog_CachePath(Include_OutputLog_CachePath original) : base(original)
		{
		}

		
		/// <summary>
		/// ChildPath ["run.txt"] becomes ["__LOGS", "run.txt"] for the base join. With no argument,
		/// only "__LOGS" is passed, since EmptyIfNull keeps AddRange from throwing on null.
		/// </summary>
		public override string JoinPath(IEnumerable<string> ChildPath = null)
		{
			var AllPaths = new List<string>(){Include_CachePath_Folders.Include_OutputLog_CachePath};
			AllPaths.AddRange(ChildPath.EmptyIfNull());
			return base.JoinPath(AllPaths);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_OutputLog_CachePath");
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
