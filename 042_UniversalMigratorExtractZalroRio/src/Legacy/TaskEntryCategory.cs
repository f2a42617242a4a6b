/*
 * Reads every row of the TaskCategory table into records that hold an id, a reference code and a
 * fixed array of subject strings. LegacyParser.ListAsync runs the query and maps each row through
 * Parser. Parser builds Subjects from the columns Subjects1 to Subjects7 in that order.
 */
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Framework.Data;
using UniversalMigrator.Data;

using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
	internal record TaskEntryCategory : LegacyRecord<long>
	{
		public required string? ReferenceCode { get; init; }

		public required ImmutableArray<string?> Subjects { get; init; }

		/// <summary>
		/// The debugger text adds the subjects after they pass through Coalesce.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subjects.Coalesce());
		}

		private static TaskEntryCategory Parser(DataReaderParserContext Context)
		{
			return new TaskEntryCategory()
			{
				Id = Context.TryParseLong(nameof(Id)),
				ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
				Subjects = [
					Context.TryParseString(nameof(Subjects) + "1", true),
					Context.TryParseString(nameof(Subjects) + "2", true),
					Context.TryParseString(nameof(Subjects) + "3", true),
					Context.TryParseString(nameof(Subjects) + "4", true),
					Context.TryParseString(nameof(Subjects) + "5", true),
					Context.TryParseString(nameof(Subjects) + "6", true),
					Context.TryParseString(nameof(Subjects) + "7", true),
					]
			};
		}

		public static IAsyncEnumerable<TaskEntryCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SqlQuery = @"SELECT * FROM TaskCategory t";
			return LegacyParser.ListAsync(ConnectionString, ConnectionType,
				Parser, SqlQuery, Token);
		}
	}
}
