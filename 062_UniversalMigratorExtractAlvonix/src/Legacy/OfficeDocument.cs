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
	/// The <c>OfficeDocument</c> record.
	/// </summary>
	internal record OfficeDocument : LegacyRecord<Int64>
	{
		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		public required String Description
		{
			get;
			init;
		}

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The description goes into the data part of the debugger display, next to the
			// identifier from the base builder.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Description);
		}

		/// <summary>
		/// Parse the specified <see cref="DataReaderParserContext"/>, create and return the instance.
		/// </summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/>.</param>
		/// <returns>An instance.</returns>
		private static OfficeDocument Parser(DataReaderParserContext Context)
		{
			// The description comes from the "name" column through the Name helper, not
			// TryParseString, so it follows whatever rules that helper applies to names.
			return new OfficeDocument
             {
                // doc.id,
             Id = Context.TryParseLong("id"),
             Description = Context.Name("name")
            };
		}

		/// <summary>
		/// Fetch an <see cref="IAsyncEnumerable{OfficeDocument}"/> from the database.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use.</param>
		/// <param name="ConnectionType">The type of connection to use.</param>
		/// <param name="Token">The <see cref="CancellationToken"/>.</param>
		/// <returns>The requested <see cref="IAsyncEnumerable{OfficeDocument}"/>.</returns>
		public static IAsyncEnumerable<OfficeDocument> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken))
		{
			// The select statement must alias its columns "id" and "name" to match Parser.
			String str = Sql.Extract_Alvonix_OfficeDocument_Select;
			return LegacyParser.ListAsync<OfficeDocument>(ConnectionString, ConnectionType, Parser, str, Token);
		}
	}
}
