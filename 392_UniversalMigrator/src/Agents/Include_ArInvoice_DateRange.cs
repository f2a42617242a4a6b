/*
 * A separate Include_DateRange subtype named Include_ArInvoice_DateRange with no added members.
 * The copy constructor defers to the base, and ToString prints the inherited members under this
 * name, adding a trailing space only when PrintMembers reports output.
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
	public record Include_ArInvoice_DateRange : Include_DateRange
	{
		public Include_ArInvoice_DateRange()
		{
		}

		protected Include_ArInvoice_DateRange(Include_ArInvoice_DateRange original) : base(original)
		{
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_ArInvoice_DateRange");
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
