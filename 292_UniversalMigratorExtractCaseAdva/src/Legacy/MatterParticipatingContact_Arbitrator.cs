/*
 * Reads the arbitrator linked to each matter from a legacy database. Each row goes through Parser
 * into a record, and the stream keeps only what WhereIdIsValid passes.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
	using System.Text.Json.Serialization;
	using System.Runtime.CompilerServices;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections.Generic;
	using System.Threading;
	using UniversalMigrator.Storage;
	using UniversalMigrator.Storage.Legacy;
	internal record MatterParticipatingContact_Arbitrator : LegacyRecord<long>, IHasMatterId
	{
		/// <summary>
		/// Read from the same id column as Id, so both hold one value for each row.
		/// </summary>
		public required long MatterId { get; init; }
		/// <summary>
		/// Taken from the tplnk_customer_uid column and passed through ZeroIsNull, which leaves it
		/// nullable.
		/// </summary>
		public required long? ArbitratorId { get; init; }
		public required string? IcNumber { get; init; }
		/// <summary>
		/// Adds no fields of its own to the base display data.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
		private static MatterParticipatingContact_Arbitrator Parser(DataReaderParserContext Context) => new MatterParticipatingContact_Arbitrator
		{
			Id = Context.CaseId(DataColumnName.id),
			MatterId = Context.CaseId(DataColumnName.id),
			ArbitratorId = Context.TryParseLong(DataColumnName.tplnk_customer_uid).ZeroIsNull(),
			IcNumber = Context.TryParseString(DataColumnName.IC_No, trim: true),
		};
		public static IAsyncEnumerable<MatterParticipatingContact_Arbitrator> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sQL = SqlStrings.MatterParticipatingContact_Arbitrator_List;
			// Same pipeline as the other matter records: LegacyParser yields the parsed rows, then
			// WhereIdIsValid filters them by Id.
			return LegacyParser.ListAsync<MatterParticipatingContact_Arbitrator>(ConnectionString, ConnectionType, Parser, sQL, Token).WhereIdIsValid();
		}
	}
}
