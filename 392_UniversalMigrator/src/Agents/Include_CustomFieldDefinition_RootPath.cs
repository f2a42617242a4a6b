/*
 * A root-path option for custom field definitions that takes all of its path behavior from
 * Include_FullPath. Unlike the cache-path records, it does not override JoinPath, so no subfolder
 * is put in front of child segments. ToString prints the inherited members under this record's
 * name.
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
	public record Include_CustomFieldDefinition_RootPath : Include_FullPath
	{
		public Include_CustomFieldDefinition_RootPath()
		{
		}

		protected Include_CustomFieldDefinition_RootPath(Include_CustomFieldDefinition_RootPath original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_CustomFieldDefinition_RootPath");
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
