/*
 * Maps a write-off row to a record that holds only its key and the audit fields it inherits. The
 * debugger display and member printing are passed unchanged to the base type. ToString only wraps
 * them in the type name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record WriteOffJson : AuditBaseJson
{
	/// <remarks>
	/// This field corresponds to Dynamics' 'Primary Key' column within the Table Manager
	/// </remarks>
	[JsonPropertyName("curo_writeoffid")]
	public override string? Id
	{
		// Keeps the key in the base property so that base display and audit code read it.
		get => base.Id;
		init => base.Id = value;
	}

	/// <summary>
	/// Adds nothing beyond what the base builder shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

#pragma warning restore format // @formatter:on

	[SuppressMessage("ReSharper", "RedundantStringInterpolation")]
	public override string ToString()
	{
#pragma warning disable format // @formatter:off
		var output = new StringBuilder($@"{nameof(WriteOffJson)} {{ ");

		if (PrintMembers(output))
		{
			// Runs only when the base printed members, which gives "WriteOffJson { ... }". Without
			// this the output would be "WriteOffJson { }".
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
		return base.PrintMembers(builder);
#pragma warning restore format // @formatter:on
	}
}
