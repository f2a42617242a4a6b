/*
 * Turns rows of the legacy "matter_participants" table into immutable records that pair a matter
 * category id with a matter id, on top of the audit members inherited from AuditRecord. ListAsync
 * passes the table name and the private Parser to LegacyParser.ListAsync and returns its async
 * sequence. Parser reads each column by name from a DataReaderParserContext. The copy constructor,
 * ToString, PrintMembers, GetHashCode and Equals each handle both ids after the base members, so
 * copies, text output, hashing and equality stay in step.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal record MatterCategoryParticipant: AuditRecord
{
	public required string MatterCategoryId { get; init; }

	public required string MatterId { get; init; }

	/// <summary>
	/// Copy constructor used by with-expressions. The base copies the audit members, then both ids
	/// are copied here. SetsRequiredMembers lets it satisfy the required properties without an
	/// initializer, so any new property must also be copied here.
	/// </summary>
	[SetsRequiredMembers]
	protected MatterCategoryParticipant(MatterCategoryParticipant original): base(original)
	{
		MatterCategoryId = original.MatterCategoryId;
		MatterId = original.MatterId;
	}

	public MatterCategoryParticipant()
	{
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Postfix.AddExpression(MatterCategoryId)
		.Postfix.AddExpression(MatterId);

	/// <summary>
	/// The ! only silences the nullable check; whatever TryParseString returns is stored unchanged.
	/// </summary>
	private static MatterCategoryParticipant Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		MatterCategoryId = Context.TryParseString("matter_category_id")!,
		MatterId = Context.TryParseString("matter_id")!,
		Created_At = Context.Created_At(),
		Updated_At = Context.Updated_At(),
		Created_By_StaffId = Context.Created_By_StaffId(),
		Updated_By_StaffId = Context.Updated_By_StaffId(),
	};

	public static IAsyncEnumerable<MatterCategoryParticipant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<MatterCategoryParticipant>(ConnectionString, ConnectionType, Parser, "matter_participants", Token);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(MatterCategoryParticipant));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("MatterCategoryId = ");
		builder.Append(MatterCategoryId);
		builder.Append(", MatterId = ");
		builder.Append(MatterId);
		return true;
	}

	/// <summary>
	/// Starts from the base hash and folds in each id in declaration order, so reordering the terms
	/// changes every hash.
	/// </summary>
	public override int GetHashCode() => (base.GetHashCode() * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(MatterCategoryId)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(MatterId);

	public virtual bool Equals(MatterCategoryParticipant? other) => ReferenceEquals(this, other) ||
		base.Equals(other) && EqualityComparer<string>.Default.Equals(MatterCategoryId, other.MatterCategoryId) &&
		EqualityComparer<string>.Default.Equals(MatterId, other.MatterId);
}
