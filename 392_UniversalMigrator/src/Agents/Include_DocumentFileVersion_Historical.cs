/*
 * A sub-option of Include_DocumentFileVersion over DocumentFileVersionPacket. When it is set and
 * enabled, Filter keeps the versions before the last one. It adds no members; the copy constructor
 * defers to the base, and ToString prints inherited members under this name.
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
	public record Include_DocumentFileVersion_Historical : PacketEngineOption<DocumentFileVersionPacket>
	{
		public Include_DocumentFileVersion_Historical()
		{
		}

		protected Include_DocumentFileVersion_Historical(Include_DocumentFileVersion_Historical original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_DocumentFileVersion_Historical");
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
