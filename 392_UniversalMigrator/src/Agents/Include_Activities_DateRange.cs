/*
 * A date-range option for activities that adds no members to Include_DateRange. Its copy
 * constructor passes the original to the base, and ToString prints this record's name before the
 * inherited members, adding a space before the closing brace only when PrintMembers wrote
 * something.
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
	public record Include_Activities_DateRange : Include_DateRange
	{
		public Include_Activities_DateRange()
		{
		}

		protected Include_Activities_DateRange(Include_Activities_DateRange original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_Activities_DateRange");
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
