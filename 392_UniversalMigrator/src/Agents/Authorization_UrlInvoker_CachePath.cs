/*
 * A path option that always puts the authorization browser cache subfolder in front of the paths
 * it joins. JoinPath puts Include_CachePath_Folders.Authorization_UrlInvoker_CachePath ahead of
 * any child segments and lets the base Include_FullPath.JoinPath build the result.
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
	public record Authorization_UrlInvoker_CachePath : Include_FullPath
	{
		public Authorization_UrlInvoker_CachePath()
		{
		}

		protected Authorization_UrlInvoker_CachePath(Authorization_UrlInvoker_CachePath original) : base(original)
		{
		}

		
		public override string JoinPath(IEnumerable<string> ChildPath = null)
		{
			// For ChildPath ["a", "b"], the base receives ["__AUTHORIZATION_PRIVATE_BROWSER", "a",
			// "b"]. AddRange throws on a null collection, so ChildPath goes through EmptyIfNull
			// first.
			var AllPaths = new List<string>(){Include_CachePath_Folders.Authorization_UrlInvoker_CachePath};
			AllPaths.AddRange(ChildPath.EmptyIfNull());
			return base.JoinPath(AllPaths);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Authorization_UrlInvoker_CachePath");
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
