/*
 * Loads calendar item rows from a legacy SQL Server database and turns each row into an immutable
 * CalendarEntry record keyed by the pair (ItemId, LocationId). ListAsync supplies a fixed query
 * and the Parser delegate to LegacyParser.ListAsync; Parser reads each aliased column from a
 * DataReaderParserContext and fills every required property. The rest of the record implements
 * value equality, hashing, printing and `with` copying member by member, so these four places and
 * the query aliases must all change together whenever a property is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// Keyed by the (ItemId, LocationId) tuple passed to the base record. Every property is required
/// and init-only, so an instance comes either from an object initializer that sets all of them, as
/// in Parser, or from the copy constructor.
/// </summary>
internal record CalendarEntry : LegacyRecord<(Int64 ItemId, Int64 LocationId)>
{
	/// <summary>
	/// Records use this value in equality, so a CalendarEntry never compares equal to an instance
	/// of another record type that has the same member values.
	/// </summary>
	protected override Type? EqualityContract => typeof(CalendarEntry);

	/// <summary>
	/// Holds the same value as the first element of Id. Parser reads it once and stores it in both
	/// places, so the two always agree for parsed rows.
	/// </summary>
	public required Int64 ItemId { get; init; }

	public required Int64 LocationId { get; init; }

	/// <summary>
	/// Parsed through OldIsNull, as are the other DateTime columns that go through
	/// TryParseDateTime.
	/// </summary>
	public required DateTime? Created_At_Local { get; init; }

	public required DateTime? Updated_At_Local { get; init; }

	public required String? Staff_Created { get; init; }

	public required String? Case_Title { get; init; }

	/// <summary>
	/// Parsed from both the Date_From_Local and Date_From_Time columns. Date_From_Date and
	/// Date_From_Time below keep the two sources separately.
	/// </summary>
	public required DateTime? Date_From_Local { get; init; }

	public required DateTime? Date_Till_Local { get; init; }

	public required String? Staff_Id { get; init; }

	/// <summary>
	/// Filled from the Date_From_Local column, not from the Date_From_Date alias the query also
	/// selects.
	/// </summary>
	public required DateTime? Date_From_Date { get; init; }

	public required TimeSpan? Date_From_Time { get; init; }
	
	public required DateTime? Date_Till_Date { get; init; }

	public required TimeSpan? Date_Till_Time { get; init; }

	/// <summary>
	/// Parsed through ZeroIsNull after reading tblMatter.idMatter. The column is null whenever the
	/// left join to tblMatter finds no row.
	/// </summary>
	public required Int64? MatterId { get; init; }

	/// <summary>
	/// Built from a pair of columns, party id and location id, taken from one tblEvent join; the
	/// four contact properties differ only in the idRelatedFunction value their join filters on.
	/// </summary>
	public required (Int64 IdParty, Int64 IdLocation)? PartyContactId { get; init; }
	
	public required (Int64 IdParty, Int64 IdLocation)? JudgeContactId { get; init; }
	
	public required (Int64 IdParty, Int64 IdLocation)? CourtContactId { get; init; }
	
	public required (Int64 IdParty, Int64 IdLocation)? CounselContactId { get; init; }

	public required String? Location { get; init; }

	public required String? Appointment_Type { get; init; }

	/// <summary>
	/// Holds statusItem.extraInfo with its last three characters cut off in the query (see Query).
	/// </summary>
	public required String? Status { get; init; }

	public required String? Short_Notes { get; init; }

	/// <summary>
	/// Extends the base debugger display with Case_Title. Case_Title may be null when neither
	/// practiceAreaDescription nor caseTitle has a value.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Case_Title!);

	#region Parser
	/// <summary>
	/// Maps one result row to a record. Every column name passed to a TryParse call must match an
	/// alias in Query exactly.
	/// </summary>
	private static CalendarEntry Parser(DataReaderParserContext Context)
	{
		// The key columns are read into locals first because they are used twice: once in the Id
		// tuple and once in the separate ItemId and LocationId properties.
		var ItemId = Context.TryParseLong("ItemId");
		var LocationId = Context.TryParseLong("LocationId");
		// The initializer has to set every required property or the code does not compile. The
		// contact tuples are each read from two columns by TryParseIdLocation.
		return new CalendarEntry()
		{
			Id = (ItemId, LocationId),
			ItemId = ItemId,
			LocationId = LocationId,
			Created_At_Local = Context.TryParseDateTime("Created_At_Local").OldIsNull(),
			Updated_At_Local = Context.TryParseDateTime("Updated_At_Local").OldIsNull(),
			Case_Title = Context.TryParseString("Case_Title"),
			Staff_Created = Context.TryParseString("Staff_Created"),
			Date_From_Local = Context.TryParseDateTime("Date_From_Local", "Date_From_Time").OldIsNull(),
			Date_Till_Local = Context.TryParseDateTime("Date_Till_Local", "Date_Till_Time").OldIsNull(),
			Staff_Id = Context.TryParseString("Staff_Id"),
			Date_From_Date = Context.TryParseDateTime("Date_From_Local").OldIsNull(),
			Date_From_Time = Context.TryParseTimeSpan("Date_From_Time", TimeSpanFormat.Default),
			Date_Till_Date = Context.TryParseDateTime("Date_Till_Local").OldIsNull(),
			Date_Till_Time = Context.TryParseTimeSpan("Date_Till_Time", TimeSpanFormat.Default),
			MatterId = Context.TryParseLong("MatterId").ZeroIsNull(),
			PartyContactId = Context.TryParseIdLocation("PartyContactId_Party", "PartyContactId_Location"),
			JudgeContactId = Context.TryParseIdLocation("JudgeContactId_Party", "JudgeContactId_Location"),
			CourtContactId = Context.TryParseIdLocation("CourtContactId_Party", "CourtContactId_Location"),
			CounselContactId = Context.TryParseIdLocation("CounselContactId_Party", "CounselContactId_Location"),
			Location = Context.TryParseString("Location"),
			Appointment_Type = Context.TryParseString("Appointment_Type"),
			Status = Context.TryParseString("Status"),
			Short_Notes = Context.TryParseString("Short_Notes"),
		};
	}

	/// <summary>
	/// Returns whatever LegacyParser.ListAsync produces for this query and parser. A default token
	/// (new()) can never be cancelled.
	/// </summary>
	public static IAsyncEnumerable<CalendarEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new()) {
		// Starts from tblItem rows whose idType is 3; every other table is left-joined, so an item
		// is kept even when a join finds nothing and those columns come back null. A joined table
		// with several matching rows repeats the item row, so the same (ItemId, LocationId) can
		// occur more than once. Case_Title prefers the matter's practiceAreaDescription and falls
		// back to the ACI caseTitle. DATALENGTH counts bytes, so for a two-byte-per-character
		// column a 10-character extraInfo gives 20 / 2 - 3 = 7, and LEFT keeps 7 characters. The
		// apt join keeps only the row with the greatest dateCreated for the item.
		const String Query =
			"""
			select itm.idItem as [ItemId]
			     , itm.idLocation as [LocationId]
			     , itm.itemCreateDate as [Created_At_Local]
			     , itm.itemLastModified as [Updated_At_Local]
			     , itm.staffCreated as [Staff_Created]
			     , isnull(matter.practiceAreaDescription, aci.caseTitle) as [Case_Title]
			     , itm.dayFrom as [Date_From_Local]
			     , itm.dayTill as [Date_Till_Local]
			     , itm.staffId as [Staff_Id]
			     , fromloc.idParty as [PartyContactId_Party]
			     , fromloc.idLocation as [PartyContactId_Location]
			     , judge.idParty as [JudgeContactId_Party]
			     , judge.idLocation as [JudgeContactId_Location]
			     , courts.idParty as [CourtContactId_Party]
			     , courts.idLocation as [CourtContactId_Location]
			     , counsel.idParty as [CounselContactId_Party]
			     , counsel.idLocation as [CounselContactId_Location]
			     , MatterId = matter.idMatter
			     , dayFrom as Date_From_Date
			     , timeFrom as Date_From_Time
			     , dayTill as Date_Till_Date
			     , timeTill as Date_Till_Time
			     , loc.description as [Location]
			     , evt.description as [Appointment_Type]
			     , LEFT(statusItem.extraInfo, DATALENGTH(statusItem.extraInfo) / 2 - 3) as [Status]
			     , itm.content as [Short_Notes]
			  from tblItem itm
			left join tblACI aci on itm.idACI = aci.acid
			left join g_listItemLocation loc on itm.idListItemLocation = loc.idListItemLocation
			left join tblEvent evt on evt.idItem = itm.idItem and evt.idLocation = itm.idLocation
			left join tblEvent fromloc on fromloc.idItem = itm.idItem and fromloc.idLocation = itm.idLocation and fromloc.idRelatedFunction = 'FEA05559-1620-11E7-8050-005056C00008'
			left join tblEvent judge on itm.idItem = judge.idItem and itm.idLocation = judge.idLocation and judge.idRelatedFunction = 'FEA05557-1620-11E7-8050-005056C00008'
			left join tblEvent courts on itm.idItem = courts.idItem and itm.idLocation = courts.idLocation and courts.idRelatedFunction = '6A78E450-F803-11E8-B54B-005056C00008'
			left join tblEvent counsel on itm.idItem = counsel.idItem and itm.idLocation = counsel.idLocation and counsel.idRelatedFunction = '6A78E454-F803-11E8-B54B-005056C00008'
			left join tblVariableData statusItem on itm.idLocation = statusItem.idLocation and itm.idItem = statusItem.idItem and 'statusId' = statusItem.variable
			left join tblAppointment apt on apt.idItem = itm.idItem and apt.idLocation = itm.idLocation and apt.dateCreated = (
			                                                                                                              select max(dateCreated)
			                                                                                                                from tblAppointment apt2
			                                                                                                               where apt2.idItem = apt.idItem
			                                                                                                                 and apt2.idLocation = apt.idLocation
			                                                                                                              )
			left join tblMatter matter on matter.idACI = itm.idACI
			 where itm.idType = 3
			""";

		// The query, parser and cancellation token go to the shared legacy loader unchanged.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
	#endregion

	#region Debug
	/// <summary>
	/// Produces text such as "CalendarEntry { ItemId = 5, LocationId = 2, ... }", using
	/// PrintMembers for the body.
	/// </summary>
	public override String ToString() {
		var builder = new System.Text.StringBuilder();
		builder.Append(nameof(CalendarEntry));
		builder.Append(" {");
		// This PrintMembers always returns true, so the space before the closing brace is always
		// written.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes "Name = value" pairs for every property, after whatever the base record prints. Null
	/// strings and null nullable values append nothing, which leaves an empty value after " = ".
	/// </summary>
	protected override Boolean PrintMembers(System.Text.StringBuilder builder) {
		// The separator is added only when the base wrote members, so the output never starts with
		// a stray comma.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("ItemId");
		builder.Append(" = ");
		builder.Append(this.ItemId.ToString());
		builder.Append(", ");
		builder.Append("LocationId");
		builder.Append(" = ");
		builder.Append(this.LocationId.ToString());
		builder.Append(", ");
		builder.Append("Created_At_Local");
		builder.Append(" = ");
		builder.Append(this.Created_At_Local.ToString());
		builder.Append(", ");
		builder.Append("Updated_At_Local");
		builder.Append(" = ");
		builder.Append(this.Updated_At_Local.ToString());
		builder.Append(", ");
		builder.Append("Staff_Created");
		builder.Append(" = ");
		builder.Append(this.Staff_Created);
		builder.Append(", ");
		builder.Append("Case_Title");
		builder.Append(" = ");
		builder.Append(this.Case_Title);
		builder.Append(", ");
		builder.Append("Date_From_Local");
		builder.Append(" = ");
		builder.Append(this.Date_From_Local.ToString());
		builder.Append(", ");
		builder.Append("Date_Till_Local");
		builder.Append(" = ");
		builder.Append(this.Date_Till_Local.ToString());
		builder.Append(", ");
		builder.Append("Staff_Id");
		builder.Append(" = ");
		builder.Append(this.Staff_Id);
		builder.Append(", ");
		builder.Append("Date_From_Date");
		builder.Append(" = ");
		builder.Append(this.Date_From_Date.ToString());
		builder.Append(", ");
		builder.Append("Date_From_Time");
		builder.Append(" = ");
		builder.Append(this.Date_From_Time.ToString());
		builder.Append(", ");
		builder.Append("Date_Till_Date");
		builder.Append(" = ");
		builder.Append(this.Date_Till_Date.ToString());
		builder.Append(", ");
		builder.Append("Date_Till_Time");
		builder.Append(" = ");
		builder.Append(this.Date_Till_Time.ToString());
		builder.Append(", ");
		builder.Append("MatterId");
		builder.Append(" = ");
		builder.Append(this.MatterId.ToString());
		builder.Append(", ");
		builder.Append("PartyContactId");
		builder.Append(" = ");
		builder.Append(this.PartyContactId.ToString());
		builder.Append(", ");
		builder.Append("JudgeContactId");
		builder.Append(" = ");
		builder.Append(this.JudgeContactId.ToString());
		builder.Append(", ");
		builder.Append("CourtContactId");
		builder.Append(" = ");
		builder.Append(this.CourtContactId.ToString());
		builder.Append(", ");
		builder.Append("CounselContactId");
		builder.Append(" = ");
		builder.Append(this.CounselContactId.ToString());
		builder.Append(", ");
		builder.Append("Location");
		builder.Append(" = ");
		builder.Append(this.Location);
		builder.Append(", ");
		builder.Append("Appointment_Type");
		builder.Append(" = ");
		builder.Append(this.Appointment_Type);
		builder.Append(", ");
		builder.Append("Status");
		builder.Append(" = ");
		builder.Append(this.Status);
		builder.Append(", ");
		builder.Append("Short_Notes");
		builder.Append(" = ");
		builder.Append(this.Short_Notes);
		// Returning true tells ToString that members were written.
		return true;
	}

	/// <summary>
	/// Starts from the base hash and folds in the same members Equals compares, in declaration
	/// order. Two equal records therefore get equal hashes, and a property added to Equals must be
	/// added here as well.
	/// </summary>
	public override Int32 GetHashCode() {
		// The repeated multiply-and-add overflows Int32 quickly; unchecked makes it wrap around
		// instead of throwing when the project enables overflow checking.
		unchecked {
			var hash = base.GetHashCode();
			hash = hash * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.ItemId);
			hash = hash * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.LocationId);
			hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Created_At_Local!);
			hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Updated_At_Local!);
			hash = hash * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Staff_Created!);
			hash = hash * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Case_Title!);
			hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Date_From_Local!);
			hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Date_Till_Local!);
			hash = hash * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Staff_Id!);
			hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Date_From_Date!);
			hash = hash * -1521134295 + EqualityComparer<TimeSpan?>.Default.GetHashCode(this.Date_From_Time!);
			hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Date_Till_Date!);
			hash = hash * -1521134295 + EqualityComparer<TimeSpan?>.Default.GetHashCode(this.Date_Till_Time!);
			hash = hash * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.MatterId!);
			// Tuple element names are not part of the type, so this comparer matches the (IdParty,
			// IdLocation) properties despite the different names.
			hash = hash * -1521134295 + EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.GetHashCode(this.PartyContactId!);
			hash = hash * -1521134295 + EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.GetHashCode(this.JudgeContactId!);
			hash = hash * -1521134295 + EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.GetHashCode(this.CourtContactId!);
			hash = hash * -1521134295 + EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.GetHashCode(this.CounselContactId!);
			hash = hash * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Location!);
			hash = hash * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Appointment_Type!);
			hash = hash * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Status!);
			hash = hash * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Short_Notes!);
			return hash;
		}
	}

	/// <summary>
	/// Equal when both are the same reference, or when the base record is equal and every property
	/// matches using default comparers: ordinal for strings, and value-based for nullable values
	/// and tuples. The member comparisons run only after base.Equals has returned true, so they
	/// rely on it rejecting a null other.
	/// </summary>
	public virtual Boolean Equals (CalendarEntry? other)
		=> (ReferenceEquals(this, other)) || (base.Equals ((LegacyRecord<(Int64 ItemId, Int64 LocationId)>?)other) && EqualityComparer<Int64>.Default.Equals(this.ItemId, other.ItemId) && EqualityComparer<Int64>.Default.Equals(this.LocationId, other.LocationId) && EqualityComparer<DateTime?>.Default.Equals(this.Created_At_Local, other.Created_At_Local) && EqualityComparer<DateTime?>.Default.Equals(this.Updated_At_Local, other.Updated_At_Local) && EqualityComparer<String?>.Default.Equals(this.Staff_Created, other.Staff_Created) && EqualityComparer<String?>.Default.Equals(this.Case_Title, other.Case_Title) && EqualityComparer<DateTime?>.Default.Equals(this.Date_From_Local, other.Date_From_Local) && EqualityComparer<DateTime?>.Default.Equals(this.Date_Till_Local, other.Date_Till_Local) && EqualityComparer<String?>.Default.Equals(this.Staff_Id, other.Staff_Id) && EqualityComparer<DateTime?>.Default.Equals(this.Date_From_Date, other.Date_From_Date) && EqualityComparer<TimeSpan?>.Default.Equals(this.Date_From_Time, other.Date_From_Time) && EqualityComparer<DateTime?>.Default.Equals(this.Date_Till_Date, other.Date_Till_Date) && EqualityComparer<TimeSpan?>.Default.Equals(this.Date_Till_Time, other.Date_Till_Time) && EqualityComparer<Int64?>.Default.Equals(this.MatterId, other.MatterId) && EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.Equals(this.PartyContactId, other.PartyContactId) && EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.Equals(this.JudgeContactId, other.JudgeContactId) && EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.Equals(this.CourtContactId, other.CourtContactId) && EqualityComparer<(Int64 ItemId, Int64 LocationId)?>.Default.Equals(this.CounselContactId, other.CounselContactId) && EqualityComparer<String?>.Default.Equals(this.Location, other.Location) && EqualityComparer<String?>.Default.Equals(this.Appointment_Type, other.Appointment_Type) && EqualityComparer<String?>.Default.Equals(this.Status, other.Status) && EqualityComparer<String?>.Default.Equals(this.Short_Notes, other.Short_Notes));

	/// <summary>
	/// Used by `with` expressions to clone a record before applying changes. SetsRequiredMembers
	/// lets this constructor run without an initializer, because it assigns every required property
	/// itself. The base part is copied by the base copy constructor.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	protected CalendarEntry(CalendarEntry original) : base(original)
	{
		this.ItemId = original.ItemId;
		this.LocationId = original.LocationId;
		this.Created_At_Local = original.Created_At_Local;
		this.Updated_At_Local = original.Updated_At_Local;
		this.Staff_Created = original.Staff_Created;
		this.Case_Title = original.Case_Title;
		this.Date_From_Local = original.Date_From_Local;
		this.Date_Till_Local = original.Date_Till_Local;
		this.Staff_Id = original.Staff_Id;
		this.Date_From_Date = original.Date_From_Date;
		this.Date_From_Time = original.Date_From_Time;
		this.Date_Till_Date = original.Date_Till_Date;
		this.Date_Till_Time = original.Date_Till_Time;
		this.MatterId = original.MatterId;
		this.PartyContactId = original.PartyContactId;
		this.JudgeContactId = original.JudgeContactId;
		this.CourtContactId = original.CourtContactId;
		this.CounselContactId = original.CounselContactId;
		this.Location = original.Location;
		this.Appointment_Type = original.Appointment_Type;
		this.Status = original.Status;
		this.Short_Notes = original.Short_Notes;
	}

	/// <summary>
	/// Declaring the copy constructor removes the implicit parameterless one, so this one is needed
	/// for the object initializer in Parser.
	/// </summary>
	public CalendarEntry()
	{
	}

	#endregion
}
