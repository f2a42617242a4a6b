/*
 * Maps one row of the UTBMS code table to a record: its key, LEDES code, name and code type. It
 * also supplies the debugger display and the ToString text for that row.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record UtbmsCodeJson : AuditBaseJson
{
	/// <remarks>
	/// This field corresponds to Dynamics' 'Primary Key' column within the Table Manager
	/// </remarks>
	[JsonPropertyName("curo_ubtmscodeid")]
	public override string? Id
	{
		// Stores the key in the base property, so base members such as PrintMembers see the same
		// value.
		get => base.Id;
		init => base.Id = value;
	}

	[JsonPropertyName("curo_ledescode")]
	public string? ReferenceCode { get; init; }

	[JsonPropertyName("curo_name")]
	public string? Subject { get; init; }

	/// <summary>
	/// Reads the formatted-value annotation, so it binds the display label of the option rather
	/// than its stored number.
	/// </summary>
	[JsonPropertyName("curo_utbmscodetype@OData.Community.Display.V1.FormattedValue")]
	public UtbmsCodeJsonType Type { get; init; }

	/// <summary>
	/// Shows Subject as the main data and ReferenceCode as a suffix, after whatever the base
	/// builder adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject)
		.Postfix.Add(ReferenceCode);

#pragma warning restore format // @formatter:on

	[SuppressMessage("ReSharper", "RedundantStringInterpolation")]
	public override string ToString()
	{
#pragma warning disable format // @formatter:off
		// Gives text such as "UtbmsCodeJson { base members, ReferenceCode = X, Subject = Y, Type =
		// Z }".
		var output = new StringBuilder($@"{nameof(UtbmsCodeJson)} {{ ");

		if (PrintMembers(output))
		{
			output.Append(' ');
		}

		output.Append('}');

		var value = output.ToString();

		return value;
	}

	[SuppressMessage("ReSharper", "RedundantStringInterpolation")]
	protected override bool PrintMembers(StringBuilder builder)
	{
#pragma warning disable format // @formatter:off
		// Adds a separating comma only when the base wrote members, so no leading comma appears.
		if (base.PrintMembers(builder))
		{
			builder.Append($@", ");
		}

		builder.Append($@"{nameof(ReferenceCode)} = {ReferenceCode}");
		builder.Append($@", ");
		builder.Append($@"{nameof(Subject)} = {Subject}");
		builder.Append($@", ");
		builder.Append($@"{nameof(Type)} = {Type}");

		// Returns true because members were always written, which tells ToString to pad before the
		// closing brace.
		return true;
	}
}
#pragma warning restore format // @formatter:on
