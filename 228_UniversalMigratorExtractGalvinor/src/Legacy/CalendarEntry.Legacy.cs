/*
 * Defines a record that holds one calendar entry read from a legacy database, and builds it from
 * query rows. ListAsync hands the string-table query and the private Parser to
 * LegacyParser.ListAsync. Parser reads each column through a DataReaderParserContext and turns
 * coded strings into enums through the CalendarEntryMors, CalendarEntryTypes and
 * CalendarEntryDispos helpers. The other members replace the record's built-in equality, hashing,
 * printing and copying, and each lists every data property by hand. Adding or removing a property
 * means changing all of them together.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using StringTables;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
	/// <summary>
	/// The generic argument of LegacyRecord is string, which matches Parser assigning Id from a
	/// string column.
	/// </summary>
	internal record CalendarEntry	: LegacyRecord<string>
	{
		/// <summary>
		/// Returns this exact type, which record equality compares so that a CalendarEntry is told
		/// apart from other LegacyRecord types with matching inherited values.
		/// </summary>
		protected override Type EqualityContract
    	{ get => typeof(CalendarEntry); }

		public required string ReferenceCode
		{ get; init; }

		public required string ParentCalendarEntryReferenceCode
		{ get; init; }

		public required CalendarEntryMor CalendarEntryMor
		{ get; init; }

		/// <summary>
		/// Only Date_From_1 carries a time of day, and Date_Till is computed from it. Date_From_2
		/// and Date_From_3 are date-only and are read on their own.
		/// </summary>
		public required DateTime? Date_From_1
		{ get; init; }

		public required DateOnly? Date_From_2
		{ get; init; }

		public required DateOnly? Date_From_3
		{ get; init; }

		/// <summary>
		/// This is non-nullable, so when no end can be computed it holds DateTime.MinValue instead
		/// of null.
		/// </summary>
		public required DateTime Date_Till
		{ get; init; }

		public required CalendarEntryType CalendarEntryType
		{ get; init; }

		public required string Staff_Id_1
		{ get; init; }

		public required string Staff_Id_2
		{ get; init; }

		public required string Staff_Id_3
		{ get; init; }

		public required string CalendarCategoryId
		{ get; init; }

		public required string ClientReferenceCode
		{ get; init; }

		public required string MatterReferenceCode
		{ get; init; }

		public required string Location_Id
		{ get; init; }

		public required Boolean IsComplete
		{ get; init; }

		public required CalendarEntryDispo CalendarEntryDispo
		{ get; init; }

        public required long DisplayOrder
		{ get; init; }

		// meta
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);

		// parser
		private static CalendarEntry Parser(DataReaderParserContext Context)
		{
			// The duration column is read first, and it is used only if it comes back as a
			// TimeSpan.
			var Date_From_RD = Context.ParseCalendarDuration(StringTable.agf());
			var Date_From_R0 = Context.TryParseDateTime(StringTable.zf(), StringTable.agg()).OldIsNull();
			// Date_Till is the start plus the duration when both are present; for example, a start
			// at 09:00 with a duration of 1:30 gives 10:30 on the same day. If either part is
			// missing, the result is default(DateTime), which is DateTime.MinValue, while
			// Date_From_1 may still hold a value.
			var Date_From_R1 = Date_From_R0 is DateTime Date_From_RA && Date_From_RD is TimeSpan Date_From_RB ? Date_From_RA + Date_From_RB : default;

			// Every required member must be set in this initializer because the parameterless
			// constructor sets none of them, and leaving one out fails to compile.
			return new CalendarEntry
			{
				Id = Context.TryParseString(StringTable.zc(), true),
				ReferenceCode = Context.TryParseString(StringTable.agh(), true),
				ParentCalendarEntryReferenceCode = Context.TryParseString(StringTable.aeg(), true),
				CalendarEntryMor = CalendarEntryMors.Parse(Context.TryParseString(StringTable.afl(), true)),
				Date_From_1 = Date_From_R0,
				Date_From_2 = Context.TryParseDateOnly(StringTable.vn()).OldIsNull(),
				Date_From_3 = Context.TryParseDateOnly(StringTable.agi()).OldIsNull(),
				Date_Till = Date_From_R1,
				CalendarEntryType = CalendarEntryTypes.Parse(Context.TryParseString(StringTable.zd(), true)),
				Staff_Id_1 = Context.TryParseString(StringTable.aae(), true),
				Staff_Id_2 = Context.TryParseString(StringTable.agj(), true),
				Staff_Id_3 = Context.TryParseString(StringTable.agk(), true),
				CalendarCategoryId = Context.TryParseString(StringTable.zx(), true),
				ClientReferenceCode = Context.TryParseString(StringTable.zk(), true),
				MatterReferenceCode = Context.TryParseString(StringTable.zl(), true),
				Location_Id = Context.TryParseString(StringTable.agl(), true),
				IsComplete = Context.TryParseBool(StringTable.agm()),
				CalendarEntryDispo = CalendarEntryDispos.Parse(Context.TryParseString(StringTable.agn(), true)),
				DisplayOrder = Context.TryParseLong(StringTable.afn())
			};
		}

		/// <summary>
		/// Parser and the query text from the string table are handed over together. The token is
		/// passed through unchanged.
		/// </summary>
		public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var query = StringTable.ago();
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
		}

		// method
		public override string ToString()
		{
            // Writes the prefix and opening text from the string table, then the members, then a
            // closing brace.
            var builder = new StringBuilder();
            builder.Append(StringTable.agp());
            builder.Append(StringTable.wv());
            // PrintMembers here always returns true, so a space is always written before the
            // closing brace.
            if (PrintMembers(builder)) { builder.Append(' '); }
            builder.Append('}');
            return builder.ToString();
        }

		/// <inheritdoc/>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// base
			if (base.PrintMembers(builder))
			{
				// A separator is needed only when the base wrote something, so inherited and local
				// members don't run together.
				builder.Append(StringTable.ww());
			}
			// data
			builder.Append(StringTable.agq()); builder.Append(ReferenceCode);
			// Each label from the string table comes before its value. A null string appends
			// nothing, and an unset nullable date prints as an empty string.
			builder.Append(StringTable.agr()); builder.Append(ParentCalendarEntryReferenceCode);
			builder.Append(StringTable.ags()); builder.Append(CalendarEntryMor.ToString());
			builder.Append(StringTable.agt()); builder.Append(Date_From_1.ToString());
			builder.Append(StringTable.agu()); builder.Append(Date_From_2.ToString());
			builder.Append(StringTable.agv()); builder.Append(Date_From_3.ToString());
			builder.Append(StringTable.agw()); builder.Append(Date_Till.ToString());
			builder.Append(StringTable.agx()); builder.Append(CalendarEntryType.ToString());
			builder.Append(StringTable.agy()); builder.Append(Staff_Id_1);
			builder.Append(StringTable.agz()); builder.Append(Staff_Id_2);
			builder.Append(StringTable.aha()); builder.Append(Staff_Id_3);
			builder.Append(StringTable.ahb()); builder.Append(CalendarCategoryId);
			builder.Append(StringTable.ael()); builder.Append(ClientReferenceCode);
			builder.Append(StringTable.abc()); builder.Append(MatterReferenceCode);
			builder.Append(StringTable.ahc()); builder.Append(Location_Id);
			builder.Append(StringTable.ahd()); builder.Append(IsComplete.ToString());
			builder.Append(StringTable.ahe()); builder.Append(CalendarEntryDispo.ToString());
			builder.Append(StringTable.ahf()); builder.Append(DisplayOrder.ToString());
			// Returning true tells ToString that at least one member was written.
			return true;
		}

		/// <summary>
		/// Folds the base hash and each property's hash in declaration order by multiplying by
		/// -1521134295 and adding the next hash. With a base hash of 1 and a ReferenceCode hash of
		/// 2, the first step gives 1 * -1521134295 + 2 = -1521134293. The properties used here must
		/// match those compared in Equals, or equal entries could hash differently.
		/// </summary>
		public override int GetHashCode()
		=> ((((((((((((((((( base.GetHashCode() * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(ReferenceCode)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(ParentCalendarEntryReferenceCode)) * -1521134295
			+ EqualityComparer<CalendarEntryMor>.Default.GetHashCode(CalendarEntryMor)) * -1521134295
			+ EqualityComparer<DateTime?>.Default.GetHashCode(Date_From_1)) * -1521134295
			+ EqualityComparer<DateOnly?>.Default.GetHashCode(Date_From_2)) * -1521134295
			+ EqualityComparer<DateOnly?>.Default.GetHashCode(Date_From_3)) * -1521134295
			+ EqualityComparer<DateTime>.Default.GetHashCode(Date_Till)) * -1521134295
			+ EqualityComparer<CalendarEntryType>.Default.GetHashCode(CalendarEntryType)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Staff_Id_1)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Staff_Id_2)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Staff_Id_3)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(CalendarCategoryId)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(ClientReferenceCode)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(MatterReferenceCode)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Location_Id)) * -1521134295
			+ EqualityComparer<Boolean>.Default.GetHashCode(IsComplete)) * -1521134295
			+ EqualityComparer<CalendarEntryDispo>.Default.GetHashCode(CalendarEntryDispo)) * -1521134295
			+ EqualityComparer<long>.Default.GetHashCode(DisplayOrder);

		/// <summary>
		/// The &amp;&amp; chain stops at the first false, so base.Equals is checked before any
		/// member of other is read. After that, every property is compared with its default
		/// comparer.
		/// </summary>
		public virtual Boolean Equals(CalendarEntry? other)
		=> ReferenceEquals(this, other) || (base.Equals(other)
			&& EqualityComparer<string>.Default.Equals(ReferenceCode, other.ReferenceCode)
			&& EqualityComparer<string>.Default.Equals(ParentCalendarEntryReferenceCode, other.ParentCalendarEntryReferenceCode)
			&& EqualityComparer<CalendarEntryMor>.Default.Equals(CalendarEntryMor, other.CalendarEntryMor)
			&& EqualityComparer<DateTime?>.Default.Equals(Date_From_1, other.Date_From_1)
			&& EqualityComparer<DateOnly?>.Default.Equals(Date_From_2, other.Date_From_2)
			&& EqualityComparer<DateOnly?>.Default.Equals(Date_From_3, other.Date_From_3)
			&& EqualityComparer<DateTime>.Default.Equals(Date_Till, other.Date_Till)
			&& EqualityComparer<CalendarEntryType>.Default.Equals(CalendarEntryType, other.CalendarEntryType)
			&& EqualityComparer<string>.Default.Equals(Staff_Id_1, other.Staff_Id_1)
			&& EqualityComparer<string>.Default.Equals(Staff_Id_2, other.Staff_Id_2)
			&& EqualityComparer<string>.Default.Equals(Staff_Id_3, other.Staff_Id_3)
			&& EqualityComparer<string>.Default.Equals(CalendarCategoryId, other.CalendarCategoryId)
			&& EqualityComparer<string>.Default.Equals(ClientReferenceCode, other.ClientReferenceCode)
			&& EqualityComparer<string>.Default.Equals(MatterReferenceCode, other.MatterReferenceCode)
			&& EqualityComparer<string>.Default.Equals(Location_Id, other.Location_Id)
			&& EqualityComparer<Boolean>.Default.Equals(IsComplete, other.IsComplete)
			&& EqualityComparer<CalendarEntryDispo>.Default.Equals(CalendarEntryDispo, other.CalendarEntryDispo)
			&& EqualityComparer<long>.Default.Equals(DisplayOrder, other.DisplayOrder));

		/// <inheritdoc/>
		[SetsRequiredMembers]
		protected CalendarEntry(CalendarEntry original) : base(original)
		{
			// Supports with-expressions: the base copies inherited state, then each property is
			// copied here. [SetsRequiredMembers] lets this constructor run without an object
			// initializer, so a new property left out here keeps its default instead of being
			// flagged.
			ReferenceCode = original.ReferenceCode;
			ParentCalendarEntryReferenceCode = original.ParentCalendarEntryReferenceCode;
			CalendarEntryMor = original.CalendarEntryMor;
			Date_From_1 = original.Date_From_1;
			Date_From_2 = original.Date_From_2;
			Date_From_3 = original.Date_From_3;
			Date_Till = original.Date_Till;
			CalendarEntryType = original.CalendarEntryType;
			Staff_Id_1 = original.Staff_Id_1;
			Staff_Id_2 = original.Staff_Id_2;
			Staff_Id_3 = original.Staff_Id_3;
			CalendarCategoryId = original.CalendarCategoryId;
			ClientReferenceCode = original.ClientReferenceCode;
			MatterReferenceCode = original.MatterReferenceCode;
			Location_Id = original.Location_Id;
			IsComplete = original.IsComplete;
			CalendarEntryDispo = original.CalendarEntryDispo;
			DisplayOrder = original.DisplayOrder;
		}

		/// <summary>
		/// Callers must set every required property in an object initializer, as Parser does.
		/// </summary>
		public CalendarEntry()
		{
		}
	}
}
