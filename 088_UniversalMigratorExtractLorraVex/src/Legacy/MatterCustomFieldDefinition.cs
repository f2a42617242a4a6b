/*
 * Turns rows of the legacy "custom_field_definitions" table into immutable records holding a
 * subject, a kind, a maximum length and a picklist id, on top of the audit members from
 * AuditRecord. ListAsync passes the table name and the private Parser to LegacyParser.ListAsync
 * and returns its async sequence. Parser first converts the numeric "kind" column through
 * CustomFieldDefinitionKinds.Parse and then reads the remaining columns by name. The copy
 * constructor, PrintMembers, GetHashCode and Equals all cover the same four properties in the same
 * order.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal record MatterCustomFieldDefinition: AuditRecord
{
	public required string Subject { get; init; }

	public required CustomFieldDefinitionKind Kind { get; init; }

	public required long MaxLength { get; init; }

	public required string PicklistId { get; init; }

	[SetsRequiredMembers]
	protected MatterCustomFieldDefinition(MatterCustomFieldDefinition original): base(original)
	{
		Subject = original.Subject;
		Kind = original.Kind;
		MaxLength = original.MaxLength;
		PicklistId = original.PicklistId;
	}

	public MatterCustomFieldDefinition()
	{
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);

	private static MatterCustomFieldDefinition Parser(DataReaderParserContext Context)
	{
		// Kind is resolved into a local before the initializer runs. Any exception from
		// CustomFieldDefinitionKinds.Parse is therefore raised before Id or any later column is
		// read.
		CustomFieldDefinitionKind kind = CustomFieldDefinitionKinds.Parse(Context.TryParseLong("kind"));
		return new()
		{
			Id = Context.Id(),
			Subject = Context.TryParseString("subject")!,
			Kind = kind,
			MaxLength = Context.TryParseLong("max_length")!,
			PicklistId = Context.TryParseString("picklist_id")!,
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
			Created_By_StaffId = Context.Created_By_StaffId(),
			Updated_By_StaffId = Context.Updated_By_StaffId(),
		};
	}

	public static IAsyncEnumerable<MatterCustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<MatterCustomFieldDefinition>(ConnectionString, ConnectionType, Parser, "custom_field_definitions", Token);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(MatterCustomFieldDefinition));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// If the base printed anything, a ", " separator goes first. The four members then follow in
	/// declaration order. Returning true makes ToString add a space before the closing brace,
	/// giving "MatterCustomFieldDefinition { ..., PicklistId = x }".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Subject = ");
		builder.Append(Subject);
		builder.Append(", Kind = ");
		builder.Append(Kind.ToString());
		builder.Append(", MaxLength = ");
		builder.Append(MaxLength.ToString());
		builder.Append(", PicklistId = ");
		builder.Append(PicklistId);
		return true;
	}

	/// <summary>
	/// Each step multiplies the running hash by -1521134295 and adds the next member's hash: base,
	/// Subject, Kind, MaxLength, PicklistId. Every member compared in Equals is folded in here, so
	/// records that are equal also hash alike.
	/// </summary>
	public override int GetHashCode() => (((base.GetHashCode() * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(Subject)) * -1521134295 +
		EqualityComparer<CustomFieldDefinitionKind>.Default.GetHashCode(Kind)) * -1521134295 +
		EqualityComparer<long>.Default.GetHashCode(MaxLength)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(PicklistId);

	public virtual bool Equals(MatterCustomFieldDefinition? other) => ReferenceEquals(this, other) ||
		base.Equals(other) && EqualityComparer<string>.Default.Equals(Subject, other.Subject) &&
		EqualityComparer<CustomFieldDefinitionKind>.Default.Equals(Kind, other.Kind) &&
		EqualityComparer<long>.Default.Equals(MaxLength, other.MaxLength) &&
		EqualityComparer<string>.Default.Equals(PicklistId, other.PicklistId);
}
