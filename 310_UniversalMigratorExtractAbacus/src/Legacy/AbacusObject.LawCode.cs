/*
 * Reads rows of the schema's reference table into LawCode records, one per code of law. Parser
 * copies the type, shortcut and subject columns. ListAsync passes Parser, with a select statement
 * ordered by shortcut, to LegacyParser, which streams the records.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy
{
	/// <summary>
	/// Represents an Abacus code of law.
	/// </summary>
	internal record LawCode
		: AbacusObject
	{
		public required string Type { get; init; }

		public required string ReferenceCode { get; init; }

		public required string Subject { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(
			DisplayBuilder Builder)
		{
			// The debugger view shows the type, the reference code as data and the subject as a
			// postfix.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(value: Type)
				.Data.Add(ReferenceCode)
				.Postfix.Add(Subject);
		}

		/// <summary>
		/// Constructs a new instance of <see cref="LawCode"/> from a database reader.
		/// </summary>
		private static LawCode Parser(DataReaderParserContext Context)
		{
			return new LawCode
			{
				Id = Context.Id(),
				PrimaryKey = Context.PrimaryKey(),
				SafeId = Context.SafeId(),

				Type = Context.TryParseString("type")!,
				ReferenceCode = Context.TryParseString("shortcut")!,
				Subject = Context.TryParseString("subject")!,
			};
		}

		/// <summary>
		/// Iterates over <b>all</b> source <see cref="LawCode"/> rows.
		/// </summary>
		public static IAsyncEnumerable<LawCode> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			string Schema,
			CancellationToken Token = default)
		{
			// Schema is placed verbatim before the table name, so 'dbo' yields dbo.[reference].
			var reg_sql = global::UniversalMigrator.Extract.Abacus.Legacy.Statements.__SELECT_SQL
				+ Schema
				+ ".[reference] ORDER BY [shortcut]";
			return LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				reg_sql,
				Token);
		}
	}
}
