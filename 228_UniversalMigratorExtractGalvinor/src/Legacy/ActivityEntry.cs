/*
 * Reads the ActivityEntries table of a legacy database into immutable ActivityEntry records.
 * ListAsync sends one select statement through LegacyParser.ListAsync, which hands each row to
 * Parser. The resulting sequence drops rows with a blank Id and keeps one record per pair of Id
 * and MatterReferenceCode. The rest of the record hand-writes members the compiler would otherwise
 * generate: text form, hashing, equality and the copy constructor used by with expressions. Those
 * four members, Parser and the select list each name every column, so adding or removing a field
 * means changing all six places together.
 */
using System.Data;
using System.Data.Common;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
	/// <summary>
	/// One row of ActivityEntries. Id comes from LegacyRecord&lt;string&gt; and is set by Parser
	/// along with every property below. All of them are required and init-only, so an instance
	/// cannot be built without supplying each one, and can be changed afterwards only by copying it
	/// with a with expression.
	/// </summary>
	internal record ActivityEntry : LegacyRecord<string>
	{

		/// <summary>
		/// ActivityEntries.ArInvoice_ID
		/// </summary>
		public required string ArInvoiceId { get; init; }

		/// <summary>
		/// ActivityEntries.BilledStatus
		/// </summary>
		public required ActivityBilledStatus BilledStatus { get; init; }

		/// <summary>
		/// ActivityEntries.Description
		/// </summary>
		public required string Description { get; init; }

		/// <summary>
		/// Read from the Type column and converted by ActivityTypes.Parse. It is also the extra
		/// detail that GetDebuggerDisplayBuilder adds to the debugger display.
		/// </summary>
		public required ActivityType ActivityType { get; init; }

		/// <summary>
		/// ActivityEntries.[$Charge#1]
		/// </summary>
		public required decimal? Charge_1 { get; init; }

		/// <summary>
		/// ActivityEntries.[$Charge#2]
		/// </summary>
		public required decimal? Charge_2 { get; init; }

		/// <summary>
		/// ActivityEntries.TaskCode_ID
		/// </summary>
		public required string TaskCode_Id { get; init; }

		/// <summary>
		/// ActivityEntries.ActivityCode_ID
		/// </summary>
		public required string ActivityCode_Id { get; init; }

		/// <summary>
		/// ActivityEntries.Fee
		/// </summary>
		public required decimal? Fee { get; init; }

		/// <summary>
		/// ActivityEntries.IsSplit
		/// </summary>
		public required bool IsSplit { get; init; }

		/// <summary>
		/// ActivityEntries.Mode
		/// </summary>
		public required string Mode { get; init; }

		/// <summary>
		/// ActivityEntries.InvoiceDisplayOrder
		/// </summary>
		public required string InvoiceDisplayOrder { get; init; }

		/// <summary>
		/// ActivityEntries.Code
		/// </summary>
		public required string Code { get; init; }

		/// <summary>
		/// ActivityEntries.[Order]
		/// </summary>
		public required string Order { get; init; }

		/// <summary>
		/// ActivityEntries.Fear
		/// </summary>
		public required string Fear { get; init; }

		/// <summary>
		/// ActivityEntries.IsCK
		/// </summary>
		public required bool IsCk { get; init; }

		/// <summary>
		/// ActivityEntries.[Date]
		/// </summary>
		public required DateOnly? Date { get; init; }

		/// <summary>
		/// ActivityEntries.Batch
		/// </summary>
		public required string Batch { get; init; }

		/// <summary>
		/// ActivityEntries.ClientRefernenceCode
		/// </summary>
		public required string ClientRefernceCode { get; init; }

		/// <summary>
		/// ActivityEntries.MatterReferenceCode
		/// </summary>
		public required string MatterReferenceCode { get; init; }

		/// <summary>
		/// ActivityEntries.GLRef
		/// </summary>
		public required string GLRef { get; init; }

		/// <summary>
		/// ActivityEntries.CheckNumber
		/// </summary>
		public required string CheckNumber { get; init; }

		/// <summary>
		/// ActivityEntries.Duration
		/// </summary>
		public required TimeSpan? Duration { get; init; }

		/// <summary>
		/// ActivityEntries.TimeKeeper_ID
		/// </summary>
		public required string TimeKeeperId { get; init; }

		/// <summary>
		/// ActivityEntries.Total_Override
		/// </summary>
		public required decimal? Total_Override { get; init; }

		/// <summary>
		/// ActivityEntries.HourlyRate
		/// </summary>
		public required decimal? HourtlyRate { get; init; }

		/// <summary>
		/// ActivityEntries.Billed
		/// </summary>
		public required bool IsBilled { get; init; }

		/// <summary>
		/// ActivityEntries.Interest
		/// </summary>
		public required decimal? Interest { get; init; }

		/// <summary>
		/// ActivityEntries.Retainer
		/// </summary>
		public required decimal? Retainer { get; init; }

		/// <summary>
		/// Keeps whatever the base record puts into the debugger display and appends the activity
		/// type to it, so entries of different types can be told apart while debugging.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.ActivityType);
		}


		/// <summary>
		/// Maps one reader row to an entry. Every field is read by the name its column has in the result, so
		/// each name here must match a column in the select list of ListAsync. Renaming or removing
		/// a column in one place without the other leaves that field unparsed. The Id is read first
		/// because the filter in ListAsync relies on it.
		/// </summary>
		private static ActivityEntry Parser(DataReaderParserContext Context)
		{
			var Id = Context.TryParseString("Id");
			// ActivityTypes.Parse receives the raw Type text. BilledStatus is converted the same
			// way, inline, through ActivityBilledStatuses.Parse.
			var activityType = ActivityTypes.Parse(Context.TryParseString("Type"));
			// The initializer must assign every required member, including the inherited Id.
			// Leaving one out is a compile error rather than a silent default.
			return new ActivityEntry
			{
				Id = Id,
				Date = Context.ParseDateInt("Date").OldIsNull(),
				ActivityType = activityType,
				Description = Context.TryParseString("Description"),
				Duration = Context.TryParseTimeSpan("Duration"),
				HourtlyRate = Context.TryParseDecimal("HourlyRate"),
				Total_Override = Context.TryParseDecimal("Total_Override"),
				ClientRefernceCode = Context.TryParseString("ClientRefernenceCode"),
				MatterReferenceCode = Context.TryParseString("MatterReferenceCode"),
				ActivityCode_Id = Context.TryParseString("ActivityCode_ID"),
				TaskCode_Id = Context.TryParseString("TaskCode_ID"),
				ArInvoiceId = Context.TryParseString("ArInvoice_ID"),
				BilledStatus = ActivityBilledStatuses.Parse(Context.TryParseString("BilledStatus")),
				InvoiceDisplayOrder = Context.TryParseString("InvoiceDisplayOrder"),
				IsBilled = Context.TryParseBool("Billed"),
				Charge_1 = Context.TryParseDecimal("$Charge#1"),
				Charge_2 = Context.TryParseDecimal("$Charge#2"),
				Fee = Context.TryParseDecimal("Fee"),
				IsSplit = Context.TryParseBool("IsSplit"),
				Mode = Context.TryParseString("Mode"),
				Code = Context.TryParseString("Code"),
				Order = Context.TryParseString("Order"),
				Fear = Context.TryParseString("Fear"),
				IsCk = Context.TryParseBool("IsCK"),
				Batch = Context.TryParseString("Batch"),
				GLRef = Context.TryParseString("GLRef"),
				CheckNumber = Context.TryParseString("CheckNumber"),
				TimeKeeperId = Context.TryParseString("TimeKeeper_ID"),
				Interest = Context.TryParseDecimal("Interest"),
				Retainer = Context.TryParseDecimal("Retainer"),
			};
		}

		/// <summary>
		/// The query has no where clause, so all rows are fetched and blank or duplicate entries
		/// are removed afterwards in the pipeline at the end. Order, Type, Date and $Charge#1/#2
		/// are bracketed because they are keywords or contain $ and #. The brackets are not part of
		/// the result column name, which is why Parser looks up "Order", "Type", "Date" and
		/// "$Charge#1".
		/// </summary>
		public static IAsyncEnumerable<ActivityEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The order of the select list does not matter to the parser, because fields are
			// looked up by the name each column has in the result.
			var Sql = """
			select
				ActivityEntries.ArInvoice_ID,
				ActivityEntries.BilledStatus,
			    ActivityEntries.Description,
			    ActivityEntries.Duration,
			    ActivityEntries.Fear,
			    ActivityEntries.IsCK,
			    ActivityEntries.InvoiceDisplayOrder,
			    ActivityEntries.[Order],
			    ActivityEntries.[Type],
			    ActivityEntries.Code,
			    ActivityEntries.[Date],
			    ActivityEntries.Batch,
				ActivityEntries.ClientRefernenceCode,
				ActivityEntries.MatterReferenceCode,
				ActivityEntries.ActivityCode_ID,
				ActivityEntries.TaskCode_ID,
			    ActivityEntries.GLRef,
			    ActivityEntries.CheckNumber,
			    ActivityEntries.TimeKeeper_ID,
			    ActivityEntries.HourlyRate,
			    ActivityEntries.Total_Override,
			    ActivityEntries.Billed,
			    ActivityEntries.Interest,
			    ActivityEntries.Retainer,
			    ActivityEntries.[$Charge#1],
			    ActivityEntries.[$Charge#2],
			    ActivityEntries.Fee,
			    ActivityEntries.IsSplit,
			    ActivityEntries.Mode,
			    ActivityEntries.Id
			from ActivityEntries
			""";

			// Rows with a blank Id are removed before de-duplication, so they never claim a key.
			// DistinctBy then keeps only the first row seen for each Id and MatterReferenceCode
			// pair, and the anonymous key compares its strings case-sensitively. For rows (A, M1),
			// (A, M2), (A, M1), the first two are yielded and the third is dropped, even if its
			// other columns differ.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token).Where(x => x.Id.IsNotBlank()).DistinctBy(x => new { x.Id, x.MatterReferenceCode });
		}

	#region ToString

		/// <summary>
		/// Produces the same shape a compiler-generated record would, such as "ActivityEntry { ...,
		/// Retainer = 12.50 }". The space before the closing brace is added only when PrintMembers
		/// reports that it wrote something, which in this type happens every time.
		/// </summary>
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("ActivityEntry");
			builder.Append(" { ");
			if (this.PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');
			return builder.ToString();
		}

		/// <summary>
		/// Writes every property as Name = value, separated by commas, after whatever the base
		/// record writes. The comma after the base output is added only when base reports that it
		/// wrote members. Null strings are cast to object so Append writes nothing for them.
		/// Nullable numbers, dates and durations without a value also print as empty text, so a
		/// missing Fee appears as "Fee = , IsSplit = False". The names here are literal text and do
		/// not follow a property rename.
		/// </summary>
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("ArInvoiceId");
			builder.Append(" = ");
			builder.Append((object?) this.ArInvoiceId);
			builder.Append(", ");
			builder.Append("BilledStatus");
			builder.Append(" = ");
			builder.Append(this.BilledStatus.ToString());
			builder.Append(", ");
			builder.Append("Description");
			builder.Append(" = ");
			builder.Append((object?) this.Description);
			builder.Append(", ");
			builder.Append("ActivityType");
			builder.Append(" = ");
			builder.Append(this.ActivityType.ToString());
			builder.Append(", ");
			builder.Append("Charge_1");
			builder.Append(" = ");
			builder.Append(this.Charge_1.ToString());
			builder.Append(", ");
			builder.Append("Charge_2");
			builder.Append(" = ");
			builder.Append(this.Charge_2.ToString());
			builder.Append(", ");
			builder.Append("TaskCode_Id");
			builder.Append(" = ");
			builder.Append((object?) this.TaskCode_Id);
			builder.Append(", ");
			builder.Append("ActivityCode_Id");
			builder.Append(" = ");
			builder.Append((object?) this.ActivityCode_Id);
			builder.Append(", ");
			builder.Append("Fee");
			builder.Append(" = ");
			builder.Append(this.Fee.ToString());
			builder.Append(", ");
			builder.Append("IsSplit");
			builder.Append(" = ");
			builder.Append(this.IsSplit.ToString());
			builder.Append(", ");
			builder.Append("Mode");
			builder.Append(" = ");
			builder.Append((object?) this.Mode);
			builder.Append(", ");
			builder.Append("InvoiceDisplayOrder");
			builder.Append(" = ");
			builder.Append((object?) this.InvoiceDisplayOrder);
			builder.Append(", ");
			builder.Append("Code");
			builder.Append(" = ");
			builder.Append((object?) this.Code);
			builder.Append(", ");
			builder.Append("Order");
			builder.Append(" = ");
			builder.Append((object?) this.Order);
			builder.Append(", ");
			builder.Append("Fear");
			builder.Append(" = ");
			builder.Append((object?) this.Fear);
			builder.Append(", ");
			builder.Append("IsCk");
			builder.Append(" = ");
			builder.Append(this.IsCk.ToString());
			builder.Append(", ");
			builder.Append("Date");
			builder.Append(" = ");
			builder.Append(this.Date.ToString());
			builder.Append(", ");
			builder.Append("Batch");
			builder.Append(" = ");
			builder.Append((object?) this.Batch);
			builder.Append(", ");
			builder.Append("ClientRefernceCode");
			builder.Append(" = ");
			builder.Append((object?) this.ClientRefernceCode);
			builder.Append(", ");
			builder.Append("MatterReferenceCode");
			builder.Append(" = ");
			builder.Append((object?) this.MatterReferenceCode);
			builder.Append(", ");
			builder.Append("GLRef");
			builder.Append(" = ");
			builder.Append((object?) this.GLRef);
			builder.Append(", ");
			builder.Append("CheckNumber");
			builder.Append(" = ");
			builder.Append((object?) this.CheckNumber);
			builder.Append(", ");
			builder.Append("Duration");
			builder.Append(" = ");
			builder.Append(this.Duration.ToString());
			builder.Append(", ");
			builder.Append("TimeKeeperId");
			builder.Append(" = ");
			builder.Append((object?) this.TimeKeeperId);
			builder.Append(", ");
			builder.Append("Total_Override");
			builder.Append(" = ");
			builder.Append(this.Total_Override.ToString());
			builder.Append(", ");
			builder.Append("HourtlyRate");
			builder.Append(" = ");
			builder.Append(this.HourtlyRate.ToString());
			builder.Append(", ");
			builder.Append("IsBilled");
			builder.Append(" = ");
			builder.Append(this.IsBilled.ToString());
			builder.Append(", ");
			builder.Append("Interest");
			builder.Append(" = ");
			builder.Append(this.Interest.ToString());
			builder.Append(", ");
			builder.Append("Retainer");
			builder.Append(" = ");
			builder.Append(this.Retainer.ToString());
			// Always true because this method writes members unconditionally; ToString relies on
			// this to add the space before the closing brace.
			return true;
		}

	#endregion

	#region Equality

		/// <summary>
		/// Combines the base hash with each property in turn as hash * -1521134295 + fieldHash. It
		/// relies on unchecked arithmetic, the C# default, so the product wraps instead of
		/// throwing. The default comparer returns 0 for a null string, so null fields hash without
		/// error. The order of the lines changes the value but not correctness. This method must
		/// cover exactly the properties Equals compares, or equal entries could hash differently
		/// and be treated as distinct by dictionaries and sets.
		/// </summary>
		public override int GetHashCode()
		{
			var hash = base.GetHashCode();
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ArInvoiceId);
			hash = hash * -1521134295 + EqualityComparer<ActivityBilledStatus>.Default.GetHashCode(this.BilledStatus);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Description);
			hash = hash * -1521134295 + EqualityComparer<ActivityType>.Default.GetHashCode(this.ActivityType);
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.Charge_1);
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.Charge_2);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.TaskCode_Id);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ActivityCode_Id);
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.Fee);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsSplit);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Mode);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.InvoiceDisplayOrder);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Code);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Order);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Fear);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsCk);
			hash = hash * -1521134295 + EqualityComparer<DateOnly?>.Default.GetHashCode(this.Date);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Batch);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ClientRefernceCode);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MatterReferenceCode);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.GLRef);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.CheckNumber);
			hash = hash * -1521134295 + EqualityComparer<TimeSpan?>.Default.GetHashCode(this.Duration);
			hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.TimeKeeperId);
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.Total_Override);
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.HourtlyRate);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsBilled);
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.Interest);
			hash = hash * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.Retainer);
			return hash;
		}

		/// <summary>
		/// Returns true at once for the same reference. Otherwise it requires the base members to
		/// match, the same EqualityContract so a derived record type never equals a plain
		/// ActivityEntry, and every property to match under its default comparer. Decimals compare
		/// by value, so a Fee of 1.0 equals a Fee of 1.00 even though ToString prints them
		/// differently. Strings compare ordinally and case-sensitively.
		/// </summary>
		public virtual bool Equals(ActivityEntry? other)
		{
			return ((object)this == other) || (base.Equals(other) && EqualityContract == other?.EqualityContract && EqualityComparer<string>.Default.Equals(this.ArInvoiceId, other.ArInvoiceId) && EqualityComparer<ActivityBilledStatus>.Default.Equals(this.BilledStatus, other.BilledStatus) && EqualityComparer<string>.Default.Equals(this.Description, other.Description) && EqualityComparer<ActivityType>.Default.Equals(this.ActivityType, other.ActivityType) && EqualityComparer<decimal?>.Default.Equals(this.Charge_1, other.Charge_1) && EqualityComparer<decimal?>.Default.Equals(this.Charge_2, other.Charge_2) && EqualityComparer<string>.Default.Equals(this.TaskCode_Id, other.TaskCode_Id) && EqualityComparer<string>.Default.Equals(this.ActivityCode_Id, other.ActivityCode_Id) && EqualityComparer<decimal?>.Default.Equals(this.Fee, other.Fee) && EqualityComparer<bool>.Default.Equals(this.IsSplit, other.IsSplit) && EqualityComparer<string>.Default.Equals(this.Mode, other.Mode) && EqualityComparer<string>.Default.Equals(this.InvoiceDisplayOrder, other.InvoiceDisplayOrder) && EqualityComparer<string>.Default.Equals(this.Code, other.Code) && EqualityComparer<string>.Default.Equals(this.Order, other.Order) && EqualityComparer<string>.Default.Equals(this.Fear, other.Fear) && EqualityComparer<bool>.Default.Equals(this.IsCk, other.IsCk) && EqualityComparer<DateOnly?>.Default.Equals(this.Date, other.Date) && EqualityComparer<string>.Default.Equals(this.Batch, other.Batch) && EqualityComparer<string>.Default.Equals(this.ClientRefernceCode, other.ClientRefernceCode) && EqualityComparer<string>.Default.Equals(this.MatterReferenceCode, other.MatterReferenceCode) && EqualityComparer<string>.Default.Equals(this.GLRef, other.GLRef) && EqualityComparer<string>.Default.Equals(this.CheckNumber, other.CheckNumber) && EqualityComparer<TimeSpan?>.Default.Equals(this.Duration, other.Duration) && EqualityComparer<string>.Default.Equals(this.TimeKeeperId, other.TimeKeeperId) && EqualityComparer<decimal?>.Default.Equals(this.Total_Override, other.Total_Override) && EqualityComparer<decimal?>.Default.Equals(this.HourtlyRate, other.HourtlyRate) && EqualityComparer<bool>.Default.Equals(this.IsBilled, other.IsBilled) && EqualityComparer<decimal?>.Default.Equals(this.Interest, other.Interest) && EqualityComparer<decimal?>.Default.Equals(this.Retainer, other.Retainer));
		}

		/// <summary>
		/// Copy constructor that a with expression calls on the clone. It copies the base members
		/// through base(original) and then every property listed here. SetsRequiredMembers tells
		/// the compiler this constructor fills all required members, so cloning needs no
		/// initializer. A property left out of this list would come back as its default in every
		/// copy.
		/// </summary>
		[SetsRequiredMembers]
		protected ActivityEntry(ActivityEntry original) : base(original)
		{
			this.ArInvoiceId = original.ArInvoiceId;
			this.BilledStatus = original.BilledStatus;
			this.Description = original.Description;
			this.ActivityType = original.ActivityType;
			this.Charge_1 = original.Charge_1;
			this.Charge_2 = original.Charge_2;
			this.TaskCode_Id = original.TaskCode_Id;
			this.ActivityCode_Id = original.ActivityCode_Id;
			this.Fee = original.Fee;
			this.IsSplit = original.IsSplit;
			this.Mode = original.Mode;
			this.InvoiceDisplayOrder = original.InvoiceDisplayOrder;
			this.Code = original.Code;
			this.Order = original.Order;
			this.Fear = original.Fear;
			this.IsCk = original.IsCk;
			this.Date = original.Date;
			this.Batch = original.Batch;
			this.ClientRefernceCode = original.ClientRefernceCode;
			this.MatterReferenceCode = original.MatterReferenceCode;
			this.GLRef = original.GLRef;
			this.CheckNumber = original.CheckNumber;
			this.Duration = original.Duration;
			this.TimeKeeperId = original.TimeKeeperId;
			this.Total_Override = original.Total_Override;
			this.HourtlyRate = original.HourtlyRate;
			this.IsBilled = original.IsBilled;
			this.Interest = original.Interest;
			this.Retainer = original.Retainer;
		}

		/// <summary>
		/// Declaring the copy constructor removes the implicit parameterless constructor, so this
		/// public one is what Parser's object initializer calls. It is not marked
		/// SetsRequiredMembers, so callers must still set every required member themselves.
		/// </summary>
		public ActivityEntry()
		{
		}

	#endregion

	}
}
