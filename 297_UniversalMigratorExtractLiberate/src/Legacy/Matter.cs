/*
 * Turns rows from the GetMatterRecord stored procedure into immutable Matter records whose Id is
 * the FILE_Code value. ListAsync passes the connection details, the procedure name and the private
 * Parser delegate to LegacyParser.ListAsync. It returns that async sequence without awaiting or
 * enumerating it here. Parser reads every column through DataReaderParserContext helpers and fills
 * each required property in one object initializer. ToString, PrintMembers and GetHashCode name
 * each property explicitly, so adding or removing a property means editing all three as well as
 * Parser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy
{
	/// <summary>
	/// Id from LegacyRecord&lt;string&gt; is set to the same value as ReferenceCode, so two matters
	/// with the same code share an Id.
	/// </summary>
	internal record Matter : LegacyRecord<string>
	{
		public required string ReferenceCode { get; init; }

		public required string PracticeAreaId { get; init; }//FILE_Type
		public required string ClientId { get; init; }//FILE_Client1

		public required string Description { get; init; }
		public required long? FeeEarnerId { get; init; }
		public required string? ArchivedCaseCode { get; init; }
		public required string? MatterStageId { get; init; }
		public required string? MatterStatusId { get; init; }
		public required string? AlternativeReferenceCode { get; init; }
		public required string? Note_Reporting1 { get; init; }
		public required DateTime? Closed_At { get; init; }
		public required DateTime? Opened_At { get; init; }
		public required string? Note_RiskStatus { get; init; }
		public required string? Note_CaseAlert { get; init; }
		public required string? SupervisorUserId { get; init; }
		public required string? UserUserId { get; init; }
		public required string? OwnerUserId { get; init; }
		public required DateTime? Destroy_At { get; init; }
		public required long? AccountingId { get; init; }

		/// <summary>
		/// Extends the base debugger display by putting Description in the Data part and
		/// ReferenceCode in the Postfix part, so the debugger shows the matter name followed by its
		/// code.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description)
			.Postfix.Add(ReferenceCode);
	
		#region Parser

		/// <summary>
		/// ReferenceCode is read once and reused for both Id and ReferenceCode, so the two can
		/// never differ on a parsed Matter.
		/// </summary>
		private static Matter Parser(DataReaderParserContext Context)
		{
			var ReferenceCode = Context.Code(ColumnNames.FILE_Code);

			var RecordCode = Context.TryParseString(ColumnNames.FILE_Client1);//I am using the client code as the RECORDCODE
			// Text columns go through TryParseString, except that ReferenceCode uses Context.Code
			// and PracticeAreaId uses Context.Type. Dates pass through OldIsNull and the numeric
			// ids through DefaultIsNull before landing in nullable properties.
			return new Matter()
			{
				Id = ReferenceCode,
				ReferenceCode = ReferenceCode,//CODE
				Description = Context.TryParseString(ColumnNames.FILE_Name),
				PracticeAreaId = Context.Type(ColumnNames.FILE_Type),
				ClientId = RecordCode,
				FeeEarnerId = Context.TryParseLong(ColumnNames.FILE_CODE1).DefaultIsNull(),
				ArchivedCaseCode = Context.TryParseString(ColumnNames.FILE_ArchiveCaseCode),
				MatterStageId = Context.TryParseString(ColumnNames.FILE_Team),
				MatterStatusId = Context.TryParseString(ColumnNames.FILE_Status),
				AlternativeReferenceCode = Context.TryParseString(ColumnNames.FILE_Ref),
				Note_Reporting1 = Context.TryParseString(ColumnNames.FILE_Reporting1),
				Closed_At = Context.TryParseDateTime(ColumnNames.FILE_CloseDate).OldIsNull(),
				Opened_At = Context.TryParseDateTime(ColumnNames.FILE_OpenDate).OldIsNull(),
				Note_RiskStatus = Context.TryParseString(ColumnNames.FILE_RiskStatus),
				Note_CaseAlert = Context.TryParseString(ColumnNames.FILE_CaseAlert),
				SupervisorUserId = Context.TryParseString(ColumnNames.FILE_Supervisor),
				UserUserId = Context.TryParseString(ColumnNames.FILE_User),
				OwnerUserId = Context.TryParseString(ColumnNames.FILE_Owner),
				Destroy_At = Context.TryParseDateTime(ColumnNames.FILE_DestroyDate).OldIsNull(),
				AccountingId = Context.TryParseLong(ColumnNames.FILE_Account1).DefaultIsNull(),
			};
		}

		/// <summary>
		/// Parser is handed over as the delegate that turns a DataReaderParserContext into a
		/// Matter, and Token is forwarded unchanged; nothing is awaited in this method.
		/// </summary>
		public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var StoredProcedure = "GetMatterRecord";

			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, StoredProcedure, Token);
		}
		#endregion

		#region Object Members		
		/// <summary>
		/// Produces the record-style text "Matter { ... }", adding the space before the closing
		/// brace only when PrintMembers reports that it wrote something.
		/// </summary>
		public override string ToString()
		{
			var MethodResult = new StringBuilder();
			MethodResult.Append("Matter");
			MethodResult.Append(" { ");
			var Any = PrintMembers(MethodResult);
			if (Any)
			{
				MethodResult.Append(' ');
			}
			MethodResult.Append('}');
			return MethodResult.ToString();
		}
		/// <summary>
		/// Writes the base members first, plus a comma if the base wrote any, and then each Matter
		/// property as Name = value. Null strings and null nullable values (through ToString())
		/// append nothing, so they print as an empty value. Returns true unconditionally.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			bool any;
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
				any = true;
			}
			else
			{
				any = false;
			}
			builder.Append("ReferenceCode");
			builder.Append(" = ");
			builder.Append(this.ReferenceCode);
			builder.Append(", ");
			builder.Append("PracticeAreaId");
			builder.Append(" = ");
			builder.Append(this.PracticeAreaId);
			builder.Append(", ");
			builder.Append("ClientId");
			builder.Append(" = ");
			builder.Append(this.ClientId);
			builder.Append(", ");
			builder.Append("Description");
			builder.Append(" = ");
			builder.Append(this.Description);
			builder.Append(", ");
			builder.Append("FeeEarnerId");
			builder.Append(" = ");
			builder.Append(this.FeeEarnerId.ToString());
			builder.Append(", ");
			builder.Append("ArchivedCaseCode");
			builder.Append(" = ");
			builder.Append(this.ArchivedCaseCode);
			builder.Append(", ");
			builder.Append("MatterStageId");
			builder.Append(" = ");
			builder.Append(this.MatterStageId);
			builder.Append(", ");
			builder.Append("MatterStatusId");
			builder.Append(" = ");
			builder.Append(this.MatterStatusId);
			builder.Append(", ");
			builder.Append("AlternativeReferenceCode");
			builder.Append(" = ");
			builder.Append(this.AlternativeReferenceCode);
			builder.Append(", ");
			builder.Append("Note_Reporting1");
			builder.Append(" = ");
			builder.Append(this.Note_Reporting1);
			builder.Append(", ");
			builder.Append("Closed_At");
			builder.Append(" = ");
			builder.Append(this.Closed_At.ToString());
			builder.Append(", ");
			builder.Append("Opened_At");
			builder.Append(" = ");
			builder.Append(this.Opened_At.ToString());
			builder.Append(", ");
			// Destroy_At is printed right after the other two dates rather than in declaration
			// order; this method alone fixes the output order.
			builder.Append("Destroy_At");
			builder.Append(" = ");
			builder.Append(this.Destroy_At.ToString());
			builder.Append(", ");
			builder.Append("Note_RiskStatus");
			builder.Append(" = ");
			builder.Append(this.Note_RiskStatus);
			builder.Append(", ");
			builder.Append("Note_CaseAlert");
			builder.Append(" = ");
			builder.Append(this.Note_CaseAlert);
			builder.Append(", ");
			builder.Append("SupervisorUserId");
			builder.Append(" = ");
			builder.Append(this.SupervisorUserId);
			builder.Append(", ");
			builder.Append("UserUserId");
			builder.Append(" = ");
			builder.Append(this.UserUserId);
			builder.Append(", ");
			builder.Append("OwnerUserId");
			builder.Append(" = ");
			builder.Append(this.OwnerUserId);
			builder.Append(", ");
			builder.Append("AccountingId");
			builder.Append(" = ");
			builder.Append(this.AccountingId.ToString());
			return true;
		}

		/// <summary>
		/// Folds the base hash with all 19 properties: each step multiplies the running value by
		/// -1521134295 and adds the next hash, wrapping on overflow in the default unchecked
		/// context. Example: running value 5 and next hash 3 give 5 * -1521134295 + 3 =
		/// -7605671472, which wraps to 984263120. Reordering the terms changes hash values but not
		/// equality.
		/// </summary>
		public override int GetHashCode()
		{
			return ((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ReferenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.PracticeAreaId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ClientId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Description)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(this.FeeEarnerId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ArchivedCaseCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MatterStageId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MatterStatusId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.AlternativeReferenceCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Note_Reporting1)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Closed_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Opened_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Destroy_At)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Note_RiskStatus)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Note_CaseAlert)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.SupervisorUserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.UserUserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.OwnerUserId)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(AccountingId);
		}

		#endregion
	}
}
