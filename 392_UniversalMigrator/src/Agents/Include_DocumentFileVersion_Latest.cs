/*
 * A sub-option of Include_DocumentFileVersion over DocumentFileVersionPacket. When it is set and
 * enabled, Filter keeps the last item of the ordered versions. It adds no members; the copy
 * constructor defers to the base, and ToString prints inherited members under this name.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autofac;


using CsvHelper;
using Framework;
using Framework.Errors;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
	public record Include_DocumentFileVersion_Latest : PacketEngineOption<DocumentFileVersionPacket>
	{
		public Include_DocumentFileVersion_Latest()
		{
		}

		protected Include_DocumentFileVersion_Latest(Include_DocumentFileVersion_Latest original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_DocumentFileVersion_Latest");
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
