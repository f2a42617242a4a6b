/*
 * Reads rows of the legacy calendar table into immutable CalendarEntry records keyed by a long id.
 * ListAsync builds a select over the id columns plus staff, entry type, subject, notes, location,
 * start and end. It hands that query with Parser to LegacyParser.ListAsync, which returns the
 * records as an async stream. Parser reads each row's columns by name, so the select list and
 * Parser must name the same columns. The copy constructor, PrintMembers, GetHashCode and Equals
 * each extend the base record's versions with the same seven properties.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Table;
using UniversalMigrator.Storage.Utilities;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record CalendarEntry : LegacyRecord<long>
{
	/// <summary>
	/// Copies every required property so a with-expression yields a full clone, and
	/// SetsRequiredMembers lets this constructor stand in for the object initializer. A property
	/// added to the record must also be copied here, or copies will carry its default value.
	/// </summary>
	[SetsRequiredMembers]
	protected CalendarEntry(CalendarEntry original)
		: base(original)
	{
		this.CalendarEntryTypeId = original.CalendarEntryTypeId;
		this.UserId = original.UserId;
		this.Subject = original.Subject;
		this.Description = original.Description;
		this.Location = original.Location;
		this.Start_At = original.Start_At;
		this.End_At = original.End_At;
	}

	public CalendarEntry()
	{
	}

	public required long CalendarEntryTypeId { get; init; } // references CalendarEntryType.Code

	public required long UserId { get; init; } // references Staff.Id

	public required string Subject { get; init; }

	public required string Description { get; init; }

	public required string Location { get; init; }

	public required DateTime Start_At { get; init; }

	public required DateTime End_At { get; init; }

	#region Parsing

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

	/// <summary>
	/// Source column names differ from the property names: StaffID fills UserId and Notes fills
	/// Description. EntryType goes through Context.TypeId rather than a plain long parse, and the
	/// three text columns pass IsNullOrWhiteSpaceAsNull: true.
	/// </summary>
	private static CalendarEntry Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong("ID"),

			UserId = Context.TryParseLong("StaffID"),

			CalendarEntryTypeId = Context.TypeId("EntryType"),

			Subject = Context.TryParseString("Subject", IsNullOrWhiteSpaceAsNull: true),

			Description = Context.TryParseString("Notes", IsNullOrWhiteSpaceAsNull: true),

			Location = Context.TryParseString("Location", IsNullOrWhiteSpaceAsNull: true),

			Start_At = Context.TryParseDateTime("Start"),

			End_At = Context.TryParseDateTime("End"),
		};

	public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Rows are sorted by the same id columns that are selected, so records stream in id order.
		var commandText = $"select {IdColumnsSql}, [StaffID], [EntryType], [Subject], [Notes], [Location], [Start], [End] from [dbo].[tblCalendar] order by {IdColumnsSql}";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(nameof(CalendarEntry));
		builder.Append(" { ");
		// A true result means members were written, so a space separates them from the closing
		// brace, giving text such as CalendarEntry { ..., End_At = ... }.
		if (this.PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base returns true when it wrote its own members, and only then is a comma needed
		// before this record's first member.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("CalendarEntryTypeId = ");
		builder.Append(this.CalendarEntryTypeId.ToString());
		builder.Append(", UserId = ");
		builder.Append(this.UserId.ToString());
		builder.Append(", Subject = ");
		builder.Append((object?) this.Subject);
		builder.Append(", Description = ");
		builder.Append((object?) this.Description);
		builder.Append(", Location = ");
		builder.Append((object?) this.Location);
		builder.Append(", Start_At = ");
		builder.Append(this.Start_At.ToString());
		builder.Append(", End_At = ");
		builder.Append(this.End_At.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		// Folds the base hash and each of the seven properties, in declaration order, with the
		// multiplier -1521134295. It must cover exactly the properties that Equals compares, or
		// equal records could hash differently.
		return ((((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.CalendarEntryTypeId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.UserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Subject)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Description)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Location)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.Start_At)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.End_At);
	}

	public virtual bool Equals(CalendarEntry? other)
	{
		// Reference equality short-circuits. Otherwise the base comparison runs first, then the
		// seven properties in the same order the hash uses.
		return (object)this == other || (base.Equals((LegacyRecord<long>?)other) && EqualityComparer<long>.Default.Equals(this.CalendarEntryTypeId, other.CalendarEntryTypeId) && EqualityComparer<long>.Default.Equals(this.UserId, other.UserId) && EqualityComparer<string>.Default.Equals(this.Subject, other.Subject) && EqualityComparer<string>.Default.Equals(this.Description, other.Description) && EqualityComparer<string>.Default.Equals(this.Location, other.Location) && EqualityComparer<DateTime>.Default.Equals(this.Start_At, other.Start_At) && EqualityComparer<DateTime>.Default.Equals(this.End_At, other.End_At));
	}
	#endregion
}
