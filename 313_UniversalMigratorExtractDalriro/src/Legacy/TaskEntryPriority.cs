/*
 * Maps rows of the legacy task-priority query into immutable TaskEntryPriority records. ListAsync
 * gets the query text from Context_Dalriro and passes it to LegacyParser.ListAsync together with
 * the private Parser. Parser is then given a DataReaderParserContext for each row it turns into a
 * record.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Dalriro.Legacy
{
	internal record TaskEntryPriority : UniversalMigrator.Storage.Legacy.LegacyRecord<long>, IEquatable<TaskEntryPriority>
	{
		public required TaskPriority TaskPriority { get; init; }
		public required long? DisplayOrder { get; init; }
		public required String ReferenceCode { get; init; }
		public required String Description { get; init; }
		public required Boolean IsActive { get; init; }

		
		
		/// <summary>
		/// The debugger display keeps the base output and adds the reference code and description
		/// as data.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode, Description);

		
		
		/// <summary>
		/// Display_Order is read once into a local and used for both TaskPriority and DisplayOrder,
		/// so the derived priority and the stored order always come from the same read. A null
		/// order is passed to TaskPriorities.Parse unchanged.
		/// </summary>
		private static TaskEntryPriority Parser(DataReaderParserContext Context)
		{
			Int64? _displayOrder = Context.DisplayOrder(Context_Dalriro.Display_Order);
			return new()
			{
				Id = Context.Id(Context_Dalriro.Id),
				TaskPriority = TaskPriorities.Parse(_displayOrder),
				DisplayOrder = _displayOrder,
				ReferenceCode = Context.ReferenceCode(Context_Dalriro.Reference_Code),
				Description = Context.Name(Context_Dalriro.Name),
				IsActive = Context.IsActive(Context_Dalriro.Is_Active),
			};
		}
		public static IAsyncEnumerable<TaskEntryPriority> ListAsync(String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			String? _sqlCommand = Context_Dalriro.Task_Entry_Priority();
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<TaskEntryPriority>(ConnectionString, ConnectionType, Parser, _sqlCommand, Token);
		}
	}
}
