/*
 * Lists active practice areas as PracticeArea audit records, sorted by Description. ListAsync
 * sends the query and Parser to LegacyParser.ListAsync, and Parser maps each row by column name
 * onto Description, InActiveDate and the inherited audit fields. Printing, hashing, equality and
 * the copy constructor each handle the two added members after the base members, so a new member
 * has to be added to all of them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record PracticeArea : AuditRecord<long>
{
	protected override Type EqualityContract => typeof(PracticeArea);

	public required string Description { get; init; }

	/// <summary>
	/// Nullable. Parser passes the parsed value through OldIsNull, the same step KeyField uses for
	/// its dates.
	/// </summary>
	public required DateTime? InActiveDate { get; init; }

	/// <summary>
	/// Adds Description to the Data of the base display, so the debugger shows the Description text
	/// next to what the base record shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		var display = base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
		return display;
	}

	private static PracticeArea Parser(DataReaderParserContext readRecord)
	{
		var record = new PracticeArea
		{
			Id = readRecord.TryParseLong("PracticeAreaId"),
			Description = readRecord.Description("Description"),
			InActiveDate = readRecord.TryParseDateTime("InActiveDate").OldIsNull(),
			Created_At = readRecord.Created_At("Created_At"),
			Created_By_Login = readRecord.Created_By("Created_By"),
			Updated_At = readRecord.Updated_At("Updated_At"),
			Updated_By_Login = readRecord.Updated_By("Updated_By")
		};
		return record;
	}

	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Keeps only rows with Active = 1 and sorts them by Description rather than
		// PracticeAreaId, so the ids in the stream need not be in ascending order.
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "\r\nSELECT \r\n    PracticeAreaId, \r\n    Description, \r\n    InActiveDate,\r\n    Created_At,\r\n    Created_By,\r\n    Updated_At,\r\n    Updated_By\r\nFROM \r\n    PracticeArea\r\nWITH(NOLOCK) \r\nWHERE \r\n    Active = 1\r\nORDER BY \r\n    Description", Token);
		return result;
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("PracticeArea");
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
		builder.Append("Description");
		builder.Append(" = ");
		builder.Append((object?) Description);
		builder.Append(", ");
		builder.Append("InActiveDate");
		builder.Append(" = ");
		builder.Append(InActiveDate.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		var hash = base.GetHashCode();
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Description);
		hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(InActiveDate);
		return hash;
	}

	public virtual bool Equals(PracticeArea? other)
	{
		// Description compares ordinally and case-sensitively, so two areas whose descriptions
		// differ only in letter case are not equal.
		return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(Description, other.Description) && EqualityComparer<DateTime?>.Default.Equals(InActiveDate, other.InActiveDate));
	}

	[SetsRequiredMembers]
	protected PracticeArea(PracticeArea original) : base(original)
	{
		this.Description = original.Description;
		this.InActiveDate = original.InActiveDate;
	}

	public PracticeArea()
	{
	}
}
