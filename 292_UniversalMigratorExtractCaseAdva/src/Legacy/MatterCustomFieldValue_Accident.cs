/*
 * Reads accident and incident detail rows for matters from a legacy database and turns each row
 * into an immutable record. ListAsync hands the SQL text from SqlStrings and the private Parser to
 * LegacyParser.ListAsync, and the resulting stream is then passed through WhereIdIsValid. For each
 * row, Parser first works out the accident type from a numeric code and then fills every other
 * field from its own column.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
	using System.Text.Json.Serialization;
	using System.Runtime.CompilerServices;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections.Generic;
	using System.Threading;
	using System;
	using UniversalMigrator.Storage;
	using UniversalMigrator.Storage.Legacy;
	/// <summary>
	/// Accident/Incident details custom field
	/// </summary>
	internal record MatterCustomFieldValue_Accident : LegacyRecord<long>, IHasMatterId
	{
		/// <summary>
		/// Filled from the same id column as Id, so every record's Id and MatterId hold the same
		/// value.
		/// </summary>
		public required long MatterId { get; init; }
		/// <summary>
		/// Not read straight from a column: Parser derives it from the numeric code in the Value
		/// column.
		/// </summary>
		public required AccidentType Accident_Type { get; init; }
		public required string? Accident_Description { get; init; }
		public required string? Accident_BodyParts { get; init; }
		public required string? Accident_Severity { get; init; }
		public required string? Accident_Notes { get; init; }
		public required DateTime? Accident_Date { get; init; }
		public required string? Accident_Time { get; init; }
		public required string? Accident_City { get; init; }
		public required string? Accident_Region { get; init; }
		public required bool Accident_IsFatal { get; init; }
		public required string? Accident_Witness1 { get; init; }
		public required string? Accident_Witness2 { get; init; }
		public required long? Client_AgeAtAccident { get; init; }
		public required DateTime? Client_ReturnToWork { get; init; }
		public required DateTime? Client_DateOfDeath { get; init; }
		public required DateTime? Notice_Date { get; init; }
		public required string? Notice_Method { get; init; }
		public required string? Notice_To { get; init; }
		/// <summary>
		/// Adds the accident description, already trimmed by Parser, to the display data built by
		/// the base record.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Accident_Description);
		/// <summary>
		/// Builds one record from the context's current row. Every string column is read with trim:
		/// true. The date columns pass through OldIsNull and the client age through ZeroIsNull
		/// before they are stored.
		/// </summary>
		private static MatterCustomFieldValue_Accident Parser(DataReaderParserContext Context)
		{
			AccidentType parsedType;
			// Maps the code as follows: 0 gives WorkersCompensation and 1 gives
			// OccupationalDisease. Any other result, for example 2, falls to the default branch
			// and gives Unknown.
			switch (Context.TryParseLong(DataColumnName.Value))
			{
				case 0L:
					parsedType = AccidentType.WorkersCompensation;
					break;
				case 1L:
					parsedType = AccidentType.OccupationalDisease;
					break;
				default:
					parsedType = AccidentType.Unknown;
					break;
			}
			AccidentType accidentType = parsedType;
			// Id and MatterId both come from the id column. Notice_To is read from the
			// Notice_To_Long column, not from a column with its own name.
			MatterCustomFieldValue_Accident result = new MatterCustomFieldValue_Accident
			{
				Id = Context.CaseId(DataColumnName.id),
				MatterId = Context.CaseId(DataColumnName.id),
				Accident_Type = accidentType,
				Accident_Description = Context.TryParseString(DataColumnName.Accident_Description, trim: true),
				Accident_BodyParts = Context.TryParseString(DataColumnName.Accident_BodyParts, trim: true),
				Accident_Severity = Context.TryParseString(DataColumnName.Accident_Severity, trim: true),
				Accident_Notes = Context.TryParseString(DataColumnName.Accident_Notes, trim: true),
				Accident_Date = Context.TryParseDateTime(DataColumnName.Accident_Date).OldIsNull(),
				Accident_Time = Context.TryParseString(DataColumnName.Accident_Time, trim: true),
				Accident_City = Context.TryParseString(DataColumnName.Accident_City, trim: true),
				Accident_Region = Context.TryParseString(DataColumnName.Accident_Region, trim: true),
				Accident_IsFatal = Context.TryParseBool(DataColumnName.Accident_IsFatal),
				Accident_Witness1 = Context.TryParseString(DataColumnName.Accident_Witness1, trim: true),
				Accident_Witness2 = Context.TryParseString(DataColumnName.Accident_Witness2, trim: true),
				Client_AgeAtAccident = Context.TryParseLong(DataColumnName.Client_AgeAtAccident).ZeroIsNull(),
				Client_DateOfDeath = Context.TryParseDateTime(DataColumnName.Client_DateOfDeath).OldIsNull(),
				Client_ReturnToWork = Context.TryParseDateTime(DataColumnName.Client_ReturnToWork).OldIsNull(),
				Notice_Date = Context.TryParseDateTime(DataColumnName.Notice_Date).OldIsNull(),
				Notice_Method = Context.TryParseString(DataColumnName.Notice_Method, trim: true),
				Notice_To = Context.TryParseString(DataColumnName.Notice_To_Long, trim: true),
			};
			return result;
		}
		/// <summary>
		/// The connection string and connection type pick the source database, and the token is
		/// handed on to LegacyParser unchanged.
		/// </summary>
		public static IAsyncEnumerable<MatterCustomFieldValue_Accident> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sQL = SqlStrings.MatterCustomFieldValue_Accident_List;
			// Rows that Parser yields are kept only if WhereIdIsValid lets them through.
			return LegacyParser.ListAsync<MatterCustomFieldValue_Accident>(ConnectionString, ConnectionType, Parser, sQL, Token).WhereIdIsValid();
		}
	}
}
