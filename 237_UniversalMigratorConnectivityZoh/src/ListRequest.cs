/*
 * Paging arguments that add skip and limit query parameters on top of those of the base request,
 * and that print themselves in record style. ListRequests.Default asks for the first 200 items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;


public record ListRequest : AggregateArgRequest
{
	public int Skip { get; init; }

	public int Take { get; init; }

	public override void FillParameters(IDictionary<string, string> Parameters)
	{
		base.FillParameters(Parameters);

		Parameters["skip"] = $"{Skip}";
		// Take is sent under the key limit.
		Parameters["limit"] = $"{Take}";
	}

	public override string ToString()
	{
		var sb = new StringBuilder();

		sb.Append(nameof(ListRequest));
		sb.Append(" { ");

		// This override of PrintMembers always returns true, so a space is always added before the
		// closing brace.
		if (PrintMembers(sb))
			sb.Append(' ');

		sb.Append('}');

		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// A comma is added only when the base record printed something, so the member list never
		// starts with a separator.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Skip));
		builder.Append(" = ");
		builder.Append(Skip.ToString());

		builder.Append(", ");
		builder.Append(nameof(Take));
		builder.Append(" = ");
		builder.Append(Take.ToString());

		return true;
	}
}

public static class ListRequests
{
    public static ListRequest Default { get; }
        = new ListRequest { Skip = 0, Take = 200 };
}
