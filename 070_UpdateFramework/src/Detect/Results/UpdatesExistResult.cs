/*
 * Success result that carries the newer packages found. The printing methods are overridden so the
 * Updates list appears in the printed text.
 */
using System.Collections.Immutable;
using System.Text;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Detect.Results;

public record UpdatesExistResult : SuccessResult
{
	public required ImmutableList<PackageJson> Updates { get; init; }

	public override string ToString()
	{
		var text = new StringBuilder();
		text.Append("UpdatesExistResult");
		text.Append(" { ");
		if(PrintMembers(text))
			text.Append(' ');
		text.Append('}');
		return text.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// A separator is added only if the base record printed something.
		if(base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Updates = ");
		builder.Append(Updates);
		return true;
	}
}
