/*
 * Carries two optional strings about how a contact came to the firm, as an immutable record on
 * JsonRecord with member-wise equality, hashing and printing. Both properties take part in Equals
 * and GetHashCode after the base record, using ordinal, case-sensitive string comparison.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataCms : JsonRecord
{
	public string? HowDidYouHearAboutUs
	{
		get;
		init => field = value;
	}

	public string? ReferralName
	{
		get;
		init => field = value;
	}

	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(this.CompilerType());
		builder.Append(" {");
		// For HowDidYouHearAboutUs = "Web" and no referral, and a base that prints nothing, the
		// result is "<type> { HowDidYouHearAboutUs = Web, ReferralName =  }".
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append(nameof(HowDidYouHearAboutUs));
		builder.Append(" = ");
		builder.Append(HowDidYouHearAboutUs);
		builder.Append(", ");
		builder.Append(nameof(ReferralName));
		builder.Append(" = ");
		// A null ReferralName appends nothing, leaving an empty value after the equals sign.
		builder.Append(ReferralName);
		return true;
	}

	/// <inheritdoc />
	public override int GetHashCode() => unchecked((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(HowDidYouHearAboutUs)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ReferralName));

	/// <inheritdoc />
	public virtual bool Equals(ContactJsonMetaDataCms? other) => ((object)this == other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(HowDidYouHearAboutUs, other!.HowDidYouHearAboutUs) && EqualityComparer<string?>.Default.Equals(ReferralName, other.ReferralName));
}
