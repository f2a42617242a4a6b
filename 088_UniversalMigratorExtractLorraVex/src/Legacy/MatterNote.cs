/*
 * Turns rows of the legacy "matter_notes" table into immutable note records: matter, staff member,
 * note category, display order, optional date, subject, description and type, on top of the audit
 * members from AuditRecord. ListAsync passes the table name and the private Parser to
 * LegacyParser.ListAsync and returns its async sequence. Parser reads each column by name from a
 * DataReaderParserContext. The copy constructor, PrintMembers, GetHashCode and Equals all walk the
 * eight properties in declaration order, so a new property must be added to each of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal record MatterNote: AuditRecord
{
	public required string MatterId { get; init; }

	public required string StaffId { get; init; }

	public required string NoteCategoryId { get; init; }

	public required long DisplayOrder { get; init; }

	/// <summary>
	/// Date is nullable. Unlike MatterDate, a note may have no date, and a null value is kept
	/// through copying, printing, hashing and comparing.
	/// </summary>
	public required DateTime? Date { get; init; }

	public required string Subject { get; init; }

	public required string Description { get; init; }

	public required string Type { get; init; }

	/// <summary>
	/// Copies the audit members through the base constructor, then each of the eight properties.
	/// SetsRequiredMembers lets it satisfy the required properties without an initializer.
	/// </summary>
	[SetsRequiredMembers]
	protected MatterNote(MatterNote original): base(original)
	{
		MatterId = original.MatterId;
		StaffId = original.StaffId;
		NoteCategoryId = original.NoteCategoryId;
		DisplayOrder = original.DisplayOrder;
		Date = original.Date;
		Subject = original.Subject;
		Description = original.Description;
		Type = original.Type;
	}

	public MatterNote()
	{
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);

	/// <summary>
	/// Columns are read in an order that differs from the declarations. DisplayOrder is read
	/// through TryParseLong and Date through TryParseDateTime. Each string column uses ! only to
	/// silence the nullable check.
	/// </summary>
	private static MatterNote Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		MatterId = Context.TryParseString("matter_id")!,
		NoteCategoryId = Context.TryParseString("note_category_id")!,
		StaffId = Context.TryParseString("staff_id")!,
		Type = Context.TryParseString("type")!,
		DisplayOrder = Context.TryParseLong("display_order"),
		Date = Context.TryParseDateTime("date"),
		Subject = Context.TryParseString("subject")!,
		Description = Context.TryParseString("description")!,
		Created_At = Context.Created_At(),
		Updated_At = Context.Updated_At(),
		Created_By_StaffId = Context.Created_By_StaffId(),
		Updated_By_StaffId = Context.Updated_By_StaffId(),
	};

	public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<MatterNote>(ConnectionString, ConnectionType, Parser, "matter_notes", Token);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(MatterNote));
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
		builder.Append("MatterId = ");
		builder.Append(MatterId);
		builder.Append(", StaffId = ");
		builder.Append(StaffId);
		builder.Append(", NoteCategoryId = ");
		builder.Append(NoteCategoryId);
		builder.Append(", DisplayOrder = ");
		builder.Append(DisplayOrder.ToString());
		builder.Append(", Date = ");
		// A nullable DateTime with no value prints as an empty string, so a dateless note shows
		// "Date = , Subject = ...".
		builder.Append(Date.ToString());
		builder.Append(", Subject = ");
		builder.Append(Subject);
		builder.Append(", Description = ");
		builder.Append(Description);
		builder.Append(", Type = ");
		builder.Append(Type);
		return true;
	}

	/// <summary>
	/// Folds the base hash and then all eight members, multiplying the running value by -1521134295
	/// before each addition. Two null Dates hash alike because the default comparer treats them as
	/// equal.
	/// </summary>
	public override int GetHashCode() => (((((((base.GetHashCode() * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(MatterId)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(StaffId)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(NoteCategoryId)) * -1521134295 +
		EqualityComparer<long>.Default.GetHashCode(DisplayOrder)) * -1521134295 +
		EqualityComparer<DateTime?>.Default.GetHashCode(Date)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(Subject)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(Type);

	/// <summary>
	/// ReferenceEquals short-circuits a comparison with itself. Otherwise base.Equals must reject a
	/// null other first, since every later term reads other's members. Two notes without a Date
	/// compare equal on that member.
	/// </summary>
	public virtual bool Equals(MatterNote? other) => ReferenceEquals(this, other) ||
		base.Equals(other) && EqualityComparer<string>.Default.Equals(MatterId, other.MatterId) &&
		EqualityComparer<string>.Default.Equals(StaffId, other.StaffId) &&
		EqualityComparer<string>.Default.Equals(NoteCategoryId, other.NoteCategoryId) &&
		EqualityComparer<long>.Default.Equals(DisplayOrder, other.DisplayOrder) &&
		EqualityComparer<DateTime?>.Default.Equals(Date, other.Date) &&
		EqualityComparer<string>.Default.Equals(Subject, other.Subject) &&
		EqualityComparer<string>.Default.Equals(Description, other.Description) &&
		EqualityComparer<string>.Default.Equals(Type, other.Type);
}
