/*
 * Describes one e-mail entry of a contact: the address, an optional description, a primary flag
 * and a type label. It is an immutable record on JsonRecord. Besides ToString, it feeds a
 * DisplayBuilder for the debugger view, putting Type, Email and Description into that builder's
 * Type, Data and Postfix parts after the base record's contribution. Equality and hashing cover
 * all four properties, so two entries that differ only in Primary are not equal.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataEmail : JsonRecord
{
	/// <summary>
	/// Email and Type are declared non-nullable, and Equals and GetHashCode compare them with the
	/// non-nullable string comparer.
	/// </summary>
	public string Email
	{
		get;
		init => field = value;
	}

	public string? Description
	{
		get;
		init => field = value;
	}

	public bool Primary
	{
		get;
		init => field = value;
	}

	public string Type
	{
		get;
		init => field = value;
	}

	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type)
		.Data.Add(Email)
		.Postfix.Add(Description);

	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(this.CompilerType());
		builder.Append(" {");
		// PrintMembers always returns true here, so the closing brace is always preceded by a
		// space.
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
		// Base members print first, and the comma keeps them apart from Email.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append(nameof(Email));
		builder.Append(" = ");
		builder.Append(Email);
		builder.Append(", ");
		builder.Append(nameof(Description));
		builder.Append(" = ");
		builder.Append(Description);
		builder.Append(", ");
		builder.Append(nameof(Primary));
		builder.Append(" = ");
		// The bool is written through its ToString, so it appears as "True" or "False".
		builder.Append(Primary.ToString());
		builder.Append(", ");
		builder.Append(nameof(Type));
		builder.Append(" = ");
		builder.Append(Type);
		return true;
	}

	/// <inheritdoc />
	public override int GetHashCode() => unchecked((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Primary)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Type));

	/// <inheritdoc />
	public virtual bool Equals(ContactJsonMetaDataEmail? other) => ((object)this == other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Email, other!.Email) && EqualityComparer<string?>.Default.Equals(Description, other.Description) && EqualityComparer<bool>.Default.Equals(Primary, other.Primary) && EqualityComparer<string>.Default.Equals(Type, other.Type));
}
