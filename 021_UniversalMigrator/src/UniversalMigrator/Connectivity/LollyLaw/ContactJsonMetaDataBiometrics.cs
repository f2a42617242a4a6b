/*
 * Holds eight optional, free-text attributes of a contact as an immutable record built on
 * JsonRecord, and gives it value equality and a readable text form. Each property can be set only
 * in an object initializer or a with expression. ToString, PrintMembers, GetHashCode and Equals
 * all defer to the base record first, then walk the same eight properties in the same order. A
 * property added here therefore has to go into PrintMembers, GetHashCode and Equals together, or
 * equal records could hash or print differently.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataBiometrics : JsonRecord
{
	/// <summary>
	/// Null is allowed for every property here; in Equals two nulls compare equal, and in
	/// GetHashCode a null contributes 0.
	/// </summary>
	public string? PreferredLanguage
	{
		get;
		init => field = value;
	}

	public string? Gender
	{
		get;
		init => field = value;
	}

	public string? Ethnicity
	{
		get;
		init => field = value;
	}

	public string? HairColor
	{
		get;
		init => field = value;
	}

	public string? EyeColor
	{
		get;
		init => field = value;
	}

	public string? SexualOrientation
	{
		get;
		init => field = value;
	}

	public string? Religion
	{
		get;
		init => field = value;
	}

	public string? PrefName
	{
		get;
		init => field = value;
	}

	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		// Output has the shape "<CompilerType text> { members }", with the type text supplied by
		// the CompilerType extension.
		var builder = new StringBuilder();
		builder.Append(this.CompilerType());
		builder.Append(" {");
		// The space before the closing brace is added only when PrintMembers reports it wrote
		// something, which this override always does.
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
		// The comma goes in only after members the base record printed, so the list never starts
		// with a separator.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append(nameof(PreferredLanguage));
		builder.Append(" = ");
		// Appending a null string adds nothing, so an unset language prints as "PreferredLanguage
		// = " with an empty value.
		builder.Append(PreferredLanguage);
		builder.Append(", ");
		builder.Append(nameof(Gender));
		builder.Append(" = ");
		builder.Append(Gender);
		builder.Append(", ");
		builder.Append(nameof(Ethnicity));
		builder.Append(" = ");
		builder.Append(Ethnicity);
		builder.Append(", ");
		builder.Append(nameof(HairColor));
		builder.Append(" = ");
		builder.Append(HairColor);
		builder.Append(", ");
		builder.Append(nameof(EyeColor));
		builder.Append(" = ");
		builder.Append(EyeColor);
		builder.Append(", ");
		builder.Append(nameof(SexualOrientation));
		builder.Append(" = ");
		builder.Append(SexualOrientation);
		builder.Append(", ");
		builder.Append(nameof(Religion));
		builder.Append(" = ");
		builder.Append(Religion);
		builder.Append(", ");
		builder.Append(nameof(PrefName));
		builder.Append(" = ");
		builder.Append(PrefName);
		// Returning true tells ToString to add the padding space before '}'.
		return true;
	}

	/// <inheritdoc />
	public override int GetHashCode() => unchecked((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(PreferredLanguage)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Gender)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Ethnicity)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(HairColor)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(EyeColor)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(SexualOrientation)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Religion)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(PrefName));

	/// <inheritdoc />
	public virtual bool Equals(ContactJsonMetaDataBiometrics? other) => ((object)this == other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(PreferredLanguage, other!.PreferredLanguage) && EqualityComparer<string?>.Default.Equals(Gender, other.Gender) && EqualityComparer<string?>.Default.Equals(Ethnicity, other.Ethnicity) && EqualityComparer<string?>.Default.Equals(HairColor, other.HairColor) && EqualityComparer<string?>.Default.Equals(EyeColor, other.EyeColor) && EqualityComparer<string?>.Default.Equals(SexualOrientation, other.SexualOrientation) && EqualityComparer<string?>.Default.Equals(Religion, other.Religion) && EqualityComparer<string?>.Default.Equals(PrefName, other.PrefName));
}
