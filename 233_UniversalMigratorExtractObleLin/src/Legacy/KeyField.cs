/*
 * Reads the active rows of the KeyField table into immutable KeyField records and gives those
 * records value equality, hashing and a text form. ListAsync hands a fixed SQL query and the
 * private Parser to LegacyParser.ListAsync, and Parser maps each row's columns by name onto the
 * record's required init-only properties, including the audit fields of AuditRecord<long>. The
 * SELECT list, Parser, PrintMembers, GetHashCode, Equals and the copy constructor each list the
 * same members. A property that is added or removed has to change in all of them, or equality,
 * copying and display fall out of step.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

/// <summary>
/// Every property is required and init-only, so a KeyField can only be made with an object
/// initializer such as Parser's or by a with-expression through the copy constructor.
/// </summary>
internal record KeyField : AuditRecord<long>
{
	/// <summary>
	/// Records compare EqualityContract as part of equality, so a KeyField never equals an instance
	/// of another record type even when the shared members match.
	/// </summary>
	protected override Type EqualityContract => typeof(KeyField);

	/// <summary>
	/// Filled from the KeyFieldType column, whose string Parser runs through RecordTypes.Parse.
	/// </summary>
	public required RecordType RecordType { get; init; }

	/// <summary>
	/// Nullable, and unlike OfficeId, DepartmentId and BillCycleId, Parser does not pass it through
	/// DefaultIsNull(0L).
	/// </summary>
	public required long? PracticeAreaId { get; init; }

	/// <summary>
	/// Both dates go through OldIsNull after parsing, so their value depends on that call as well
	/// as on the column.
	/// </summary>
	public required DateTime? Date_Opened { get; init; }

	public required DateTime? Date_Closed { get; init; }

	public required string ClientCode { get; init; }

	public required string MatterCode { get; init; }

	public required string MatterDescription { get; init; }

	public required string ContactFullName { get; init; }

	public required string FirstName { get; init; }

	public required string MiddleName { get; init; }

	public required string LastName { get; init; }

	public required string Title { get; init; }

	public required string Suffix { get; init; }

	public required string Salutation { get; init; }

	/// <summary>
	/// OfficeId, DepartmentId and BillCycleId are each read through DefaultIsNull(0L) in Parser.
	/// </summary>
	public required long? OfficeId { get; init; }

	public required long? DepartmentId { get; init; }

	public required long? BillCycleId { get; init; }

	/// <summary>
	/// The TryParseBool result is assigned to a non-nullable bool, so unlike the ids these four
	/// flags have no null state.
	/// </summary>
	public required bool IsBillable { get; init; }

	public required bool IsExpenseBillable { get; init; }

	public required bool IsTaxable { get; init; }

	public required string BillingNote { get; init; }

	/// <summary>
	/// Holds a whole number (long?) and is read with the same DefaultIsNull(0L) step as the ids.
	/// </summary>
	public required long? InterestRate { get; init; }

	public required bool PrintStatement { get; init; }

	public required string Note { get; init; }

	/// <summary>
	/// Read from the IBStatus column, while Status comes from the Status column. Both use the same
	/// Status reader.
	/// </summary>
	public required EntityStatus BillableStatus { get; init; }

	public required EntityStatus Status { get; init; }

	/// <summary>
	/// Adds nothing of its own, so the debugger display of a KeyField is the same as the base
	/// record's.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		var display = base.GetDebuggerDisplayBuilder(Builder);
		return display;
	}

	/// <summary>
	/// Maps one result row to a KeyField by column name. Every name read here must appear in the
	/// SELECT in ListAsync, and the initializer must set every required member or the code does not
	/// compile.
	/// </summary>
	private static KeyField Parser(DataReaderParserContext readRecord)
	{
		// Some column names differ from the property names: KeyFieldId feeds Id, IBStatus feeds
		// BillableStatus, and Created_By and Updated_By feed the _Login properties. Every string
		// passes DiscardEmpty: true.
		var record = new KeyField
		{
			Id = readRecord.TryParseLong("KeyFieldId"),
			Status = readRecord.Status("Status"),
			RecordType = RecordTypes.Parse(readRecord.TryParseString("KeyFieldType", DiscardEmpty: true)),
			PracticeAreaId = readRecord.TryParseLong("PracticeAreaId"),
			OfficeId = readRecord.TryParseLong("OfficeId").DefaultIsNull(0L),
			DepartmentId = readRecord.TryParseLong("DepartmentId").DefaultIsNull(0L),
			BillCycleId = readRecord.TryParseLong("BillCycleId").DefaultIsNull(0L),
			Note = readRecord.TryParseString("Note", DiscardEmpty: true),
			Date_Opened = readRecord.TryParseDateTime("Date_Opened").OldIsNull(),
			Date_Closed = readRecord.TryParseDateTime("Date_Closed").OldIsNull(),
			ClientCode = readRecord.TryParseString("ClientCode", DiscardEmpty: true),
			ContactFullName = readRecord.TryParseString("ContactFullName", DiscardEmpty: true),
			FirstName = readRecord.TryParseString("FirstName", DiscardEmpty: true),
			MiddleName = readRecord.TryParseString("MiddleName", DiscardEmpty: true),
			LastName = readRecord.TryParseString("LastName", DiscardEmpty: true),
			Title = readRecord.TryParseString("Title", DiscardEmpty: true),
			Suffix = readRecord.TryParseString("Suffix", DiscardEmpty: true),
			Salutation = readRecord.TryParseString("Salutation", DiscardEmpty: true),
			MatterCode = readRecord.TryParseString("MatterCode", DiscardEmpty: true),
			MatterDescription = readRecord.TryParseString("MatterDescription", DiscardEmpty: true),
			BillableStatus = readRecord.Status("IBStatus"),
			IsBillable = readRecord.TryParseBool("IsBillable"),
			IsExpenseBillable = readRecord.TryParseBool("IsExpenseBillable"),
			IsTaxable = readRecord.TryParseBool("IsTaxable"),
			PrintStatement = readRecord.TryParseBool("PrintStatement"),
			InterestRate = readRecord.TryParseLong("InterestRate").DefaultIsNull(0L),
			BillingNote = readRecord.TryParseString("BillingNote", DiscardEmpty: true),
			Created_At = readRecord.Created_At("Created_At"),
			Created_By_Login = readRecord.Created_By("Created_By"),
			Updated_At = readRecord.Updated_At("Updated_At"),
			Updated_By_Login = readRecord.Updated_By("Updated_By")
		};
		return record;
	}

	/// <summary>
	/// Returns the stream that LegacyParser.ListAsync produces from the query, with Parser as the
	/// function that builds each record. Token is passed through and defaults to none.
	/// </summary>
	public static IAsyncEnumerable<KeyField> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query reads KeyField WITH(NOLOCK), a SQL Server table hint that reads without taking
		// shared locks. It keeps only rows with Active = 1 and orders them by KeyFieldId, so
		// records arrive in ascending id order. The \r\n sequences only lay out the SQL text.
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "\r\nSELECT \r\n    KeyFieldId,\r\n    Status,\r\n    KeyFieldType,\r\n    PracticeAreaId,\r\n    OfficeId,\r\n    DepartmentId,\r\n    BillCycleId,\r\n    Note,\r\n    Date_Opened,\r\n    Date_Closed,\r\n    ClientCode,\r\n    ContactFullName,\r\n    FirstName,\r\n    MiddleName,\r\n    LastName,\r\n    Title,\r\n    Suffix,\r\n    Salutation,\r\n    MatterCode,\r\n    MatterDescription,\r\n    IBStatus,\r\n    IsBillable,\r\n    IsExpenseBillable,\r\n    IsTaxable,\r\n    PrintStatement,\r\n    InterestRate,\r\n    BillingNote,\r\n    Created_At,\r\n    Created_By,\r\n    Updated_At,\r\n    Updated_By\r\nFROM \r\n    KeyField\r\nWITH(NOLOCK) \r\nWHERE \r\n    Active = 1\r\nORDER BY \r\n    KeyFieldId", Token);
		return result;
	}

	/// <summary>
	/// Produces "KeyField { members }". The space before the closing brace is added only when
	/// PrintMembers returns true, which this override always does.
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("KeyField");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes the base members first, then a comma only if the base wrote something, then this
	/// type's members in declaration order as "Name = value" pairs separated by ", ".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("RecordType");
		builder.Append(" = ");
		builder.Append(this.RecordType.ToString());
		builder.Append(", ");
		builder.Append("PracticeAreaId");
		builder.Append(" = ");
		// Nullable values print through Nullable<T>.ToString, which returns an empty string for
		// null, so a missing id shows as "PracticeAreaId = " with nothing after it.
		builder.Append(PracticeAreaId.ToString());
		builder.Append(", ");
		builder.Append("Date_Opened");
		builder.Append(" = ");
		builder.Append(Date_Opened.ToString());
		builder.Append(", ");
		builder.Append("Date_Closed");
		builder.Append(" = ");
		builder.Append(Date_Closed.ToString());
		builder.Append(", ");
		builder.Append("ClientCode");
		builder.Append(" = ");
		// The (object?) cast selects Append(object), which appends nothing for null, so a null
		// string also leaves the value blank.
		builder.Append((object?) ClientCode);
		builder.Append(", ");
		builder.Append("MatterCode");
		builder.Append(" = ");
		builder.Append((object?) MatterCode);
		builder.Append(", ");
		builder.Append("MatterDescription");
		builder.Append(" = ");
		builder.Append((object?) MatterDescription);
		builder.Append(", ");
		builder.Append("ContactFullName");
		builder.Append(" = ");
		builder.Append((object?) ContactFullName);
		builder.Append(", ");
		builder.Append("FirstName");
		builder.Append(" = ");
		builder.Append((object?) FirstName);
		builder.Append(", ");
		builder.Append("MiddleName");
		builder.Append(" = ");
		builder.Append((object?) MiddleName);
		builder.Append(", ");
		builder.Append("LastName");
		builder.Append(" = ");
		builder.Append((object?) LastName);
		builder.Append(", ");
		builder.Append("Title");
		builder.Append(" = ");
		builder.Append((object?) Title);
		builder.Append(", ");
		builder.Append("Suffix");
		builder.Append(" = ");
		builder.Append((object?) Suffix);
		builder.Append(", ");
		builder.Append("Salutation");
		builder.Append(" = ");
		builder.Append((object?) Salutation);
		builder.Append(", ");
		builder.Append("OfficeId");
		builder.Append(" = ");
		builder.Append(OfficeId.ToString());
		builder.Append(", ");
		builder.Append("DepartmentId");
		builder.Append(" = ");
		builder.Append(DepartmentId.ToString());
		builder.Append(", ");
		builder.Append("BillCycleId");
		builder.Append(" = ");
		builder.Append(BillCycleId.ToString());
		builder.Append(", ");
		builder.Append("IsBillable");
		builder.Append(" = ");
		builder.Append(IsBillable.ToString());
		builder.Append(", ");
		builder.Append("IsExpenseBillable");
		builder.Append(" = ");
		builder.Append(IsExpenseBillable.ToString());
		builder.Append(", ");
		builder.Append("IsTaxable");
		builder.Append(" = ");
		builder.Append(IsTaxable.ToString());
		builder.Append(", ");
		builder.Append("BillingNote");
		builder.Append(" = ");
		builder.Append((object?) BillingNote);
		builder.Append(", ");
		builder.Append("InterestRate");
		builder.Append(" = ");
		builder.Append(InterestRate.ToString());
		builder.Append(", ");
		builder.Append("PrintStatement");
		builder.Append(" = ");
		builder.Append(PrintStatement.ToString());
		builder.Append(", ");
		builder.Append("Note");
		builder.Append(" = ");
		builder.Append((object?) Note);
		builder.Append(", ");
		builder.Append("BillableStatus");
		builder.Append(" = ");
		builder.Append(BillableStatus.ToString());
		builder.Append(", ");
		builder.Append("Status");
		builder.Append(" = ");
		builder.Append(Status.ToString());
		// Always true, so ToString always adds the space before its closing brace, even when the
		// base printed nothing.
		return true;
	}

	/// <summary>
	/// Starts from the base hash and folds in each member in the same order as Equals by
	/// multiplying by a fixed constant and adding the member hash. Int overflow wraps in the
	/// default unchecked context. Because every member Equals compares is hashed, equal records
	/// hash equally, as dictionaries and sets need.
	/// </summary>
	public override int GetHashCode()
	{
		var hash = base.GetHashCode();
		// EqualityComparer<T>.Default gives 0 for a null string or an empty nullable, so null
		// members still take part in the hash without throwing.
		hash = hash * -1521134295 + EqualityComparer<RecordType>.Default.GetHashCode(RecordType);
		hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(PracticeAreaId);
		hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Date_Opened);
		hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Date_Closed);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ClientCode);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MatterCode);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MatterDescription);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ContactFullName);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FirstName);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MiddleName);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(LastName);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Title);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Suffix);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Salutation);
		hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(OfficeId);
		hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(DepartmentId);
		hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(BillCycleId);
		hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsBillable);
		hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsExpenseBillable);
		hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsTaxable);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(BillingNote);
		hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(InterestRate);
		hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(PrintStatement);
		hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Note);
		hash = hash * -1521134295 + EqualityComparer<EntityStatus>.Default.GetHashCode(BillableStatus);
		hash = hash * -1521134295 + EqualityComparer<EntityStatus>.Default.GetHashCode(Status);
		return hash;
	}

	/// <summary>
	/// Returns true at once for the same reference, then needs base.Equals to succeed before
	/// comparing members. base.Equals must reject a null other, because the member comparisons that
	/// follow dereference it.
	/// </summary>
	public virtual bool Equals(KeyField? other)
	{
		// Strings compare ordinally and case-sensitively through
		// EqualityComparer<string?>.Default. Two nullable values are equal when both are null or
		// both hold the same value.
		return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<RecordType>.Default.Equals(RecordType, other.RecordType) && EqualityComparer<long?>.Default.Equals(PracticeAreaId, other.PracticeAreaId) && EqualityComparer<DateTime?>.Default.Equals(Date_Opened, other.Date_Opened) && EqualityComparer<DateTime?>.Default.Equals(Date_Closed, other.Date_Closed) && EqualityComparer<string?>.Default.Equals(ClientCode, other.ClientCode) && EqualityComparer<string?>.Default.Equals(MatterCode, other.MatterCode) && EqualityComparer<string?>.Default.Equals(MatterDescription, other.MatterDescription) && EqualityComparer<string?>.Default.Equals(ContactFullName, other.ContactFullName) && EqualityComparer<string?>.Default.Equals(FirstName, other.FirstName) && EqualityComparer<string?>.Default.Equals(MiddleName, other.MiddleName) && EqualityComparer<string?>.Default.Equals(LastName, other.LastName) && EqualityComparer<string?>.Default.Equals(Title, other.Title) && EqualityComparer<string?>.Default.Equals(Suffix, other.Suffix) && EqualityComparer<string?>.Default.Equals(Salutation, other.Salutation) && EqualityComparer<long?>.Default.Equals(OfficeId, other.OfficeId) && EqualityComparer<long?>.Default.Equals(DepartmentId, other.DepartmentId) && EqualityComparer<long?>.Default.Equals(BillCycleId, other.BillCycleId) && EqualityComparer<bool>.Default.Equals(IsBillable, other.IsBillable) && EqualityComparer<bool>.Default.Equals(IsExpenseBillable, other.IsExpenseBillable) && EqualityComparer<bool>.Default.Equals(IsTaxable, other.IsTaxable) && EqualityComparer<string?>.Default.Equals(BillingNote, other.BillingNote) && EqualityComparer<long?>.Default.Equals(InterestRate, other.InterestRate) && EqualityComparer<bool>.Default.Equals(PrintStatement, other.PrintStatement) && EqualityComparer<string?>.Default.Equals(Note, other.Note) && EqualityComparer<EntityStatus>.Default.Equals(BillableStatus, other.BillableStatus) && EqualityComparer<EntityStatus>.Default.Equals(Status, other.Status));
	}

	/// <summary>
	/// This copy constructor backs with-expressions. SetsRequiredMembers lets it build a KeyField
	/// without an object initializer, so every property must be copied here or a with-copy would
	/// leave that property at its default.
	/// </summary>
	[SetsRequiredMembers]
	protected KeyField(KeyField original) : base(original)
	{
		this.RecordType = original.RecordType;
		this.PracticeAreaId = original.PracticeAreaId;
		this.Date_Opened = original.Date_Opened;
		this.Date_Closed = original.Date_Closed;
		this.ClientCode = original.ClientCode;
		this.MatterCode = original.MatterCode;
		this.MatterDescription = original.MatterDescription;
		this.ContactFullName = original.ContactFullName;
		this.FirstName = original.FirstName;
		this.MiddleName = original.MiddleName;
		this.LastName = original.LastName;
		this.Title = original.Title;
		this.Suffix = original.Suffix;
		this.Salutation = original.Salutation;
		this.OfficeId = original.OfficeId;
		this.DepartmentId = original.DepartmentId;
		this.BillCycleId = original.BillCycleId;
		this.IsBillable = original.IsBillable;
		this.IsExpenseBillable = original.IsExpenseBillable;
		this.IsTaxable = original.IsTaxable;
		this.BillingNote = original.BillingNote;
		this.InterestRate = original.InterestRate;
		this.PrintStatement = original.PrintStatement;
		this.Note = original.Note;
		this.BillableStatus = original.BillableStatus;
		this.Status = original.Status;
	}

	/// <summary>
	/// The public parameterless constructor used by Parser's object initializer. The required
	/// modifiers still force each caller to set every required member.
	/// </summary>
	public KeyField()
	{
	}
}
