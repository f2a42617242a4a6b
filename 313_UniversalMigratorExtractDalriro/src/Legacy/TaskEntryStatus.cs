/*
 * Maps rows of the legacy task-status query into TaskEntryStatus records. ListAsync pairs the
 * query text from Context_Dalriro.Task_Entry_Status() with the private Parser and hands both to
 * LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Dalriro.Legacy
{
	internal record TaskEntryStatus : UniversalMigrator.Storage.Legacy.LegacyRecord<long>, IEquatable<TaskEntryStatus>
	{
		public required String ReferenceCode { get; init; }
		public required String Description { get; init; }
		public required Boolean IsActive { get; init; }
		public required Boolean IsCompleted { get; init; }

		
		
		/// <summary>
		/// The debugger display appends the reference code and description to the base output.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode, Description);

		
		
		/// <summary>
		/// Builds one record per row. IsCompleted is read with the general TryParseBool helper,
		/// while IsActive uses the dedicated IsActive reader. Both flags are required and are set
		/// from their own columns.
		/// </summary>
		private static TaskEntryStatus Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.Id(Context_Dalriro.Id),
			ReferenceCode = Context.ReferenceCode(Context_Dalriro.Reference_Code),
			Description = Context.Name(Context_Dalriro.Name),
			IsActive = Context.IsActive(Context_Dalriro.Is_Active),
			IsCompleted = Context.TryParseBool(Context_Dalriro.Is_Completed),
		};
		/// <summary>
		/// Returns a lazy stream; the query text comes from Context_Dalriro and runs only when the
		/// sequence is enumerated.
		/// </summary>
		public static IAsyncEnumerable<TaskEntryStatus> ListAsync(String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			String? _sqlCommand = Context_Dalriro.Task_Entry_Status();
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<TaskEntryStatus>(ConnectionString, ConnectionType, Parser, _sqlCommand, Token);
		}
	}
}
