using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Alvonix.Sql;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable IDE0079 // Remove unnecessary suppression
#pragma warning disable CA1861 // Avoid constant arrays as arguments
#pragma warning disable CA1862 // Use the 'string.Equals(string, StringComparison)' method

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
	/// <summary>
	/// The <c>PracticeArea</c> record.
	/// </summary>
	internal record PracticeArea : LegacyRecord<Int64>
	{
		/// <summary>
		/// Gets the subject.
		/// </summary>
		/// <value>The subject.</value>
		public required String Subject
		{
			get;
			init;
		}

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The subject goes into the data part of the debugger display, after the identifier
			// from the base builder.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject);
		}

		/// <summary>
		/// Parse the specified <see cref="DataReaderParserContext"/>, create and return the instance.
		/// </summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/>.</param>
		/// <returns>An instance.</returns>
		private static PracticeArea Parser(DataReaderParserContext Context)
		{
			return new PracticeArea
             {
                // serv.id,
             Id = Context.TryParseLong("id"),
                // serv.name
             Subject = Context.Name("subject")
            };
		}

		/// <summary>
		/// Fetch an <see cref="IAsyncEnumerable{PracticeArea}"/> from the database.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use.</param>
		/// <param name="ConnectionType">The type of connection to use.</param>
		/// <param name="Token">The <see cref="CancellationToken"/>.</param>
		/// <returns>The requested <see cref="IAsyncEnumerable{PracticeArea}"/>.</returns>
		public static IAsyncEnumerable<PracticeArea> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken))
		{
			// The select statement must alias its columns "id" and "subject" to match Parser.
			String str = Sql.Extract_Alvonix_PracticeArea_Select;
			return LegacyParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, str, Token);
		}
	}
}
