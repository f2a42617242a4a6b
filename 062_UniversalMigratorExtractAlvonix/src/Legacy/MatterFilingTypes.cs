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
	/// The <c>MatterFilingTypes</c> record.
	/// </summary>
	internal record MatterFilingTypes : LegacyRecord<long>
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

		/// <summary>
		/// Gets the display order.
		/// </summary>
		/// <value>The display order.</value>
		public required Int64 DisplayOrder
		{
			get;
			init;
		}

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Only the subject is shown after the base display, so two filing types with the same
			// subject are told apart by the identifier the base builder supplies.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Postfix.Add(Subject);
		}

		/// <summary>
		/// Parse the specified <see cref="DataReaderParserContext"/>, create and return the instance.
		/// </summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/>.</param>
		/// <returns>An instance.</returns>
		private static MatterFilingTypes Parser(DataReaderParserContext Context)
		{
			// Each column is read by name, so the select statement must alias its columns as "id",
			// "subject" and "display_order"; the trailing comments give the source expression of
			// each alias.
			return new MatterFilingTypes
             {
                // t.id,
             Id = Context.TryParseLong("id"),
                // t.subject,
             Subject = Context.TryParseString("subject", true),
                // t.display_order
             DisplayOrder = Context.TryParseLong("display_order"),
            };
		}

		/// <summary>
		/// Fetch an <see cref="IAsyncEnumerable{MatterFilingTypes}"/> from the database.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use.</param>
		/// <param name="ConnectionType">The type of connection to use.</param>
		/// <param name="Token">The <see cref="CancellationToken"/>.</param>
		/// <returns>The requested <see cref="IAsyncEnumerable{MatterFilingTypes}"/>.</returns>
		public static IAsyncEnumerable<MatterFilingTypes> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken))
		{
			// The query text lives in a shared Sql resource, so renaming a column there also means
			// changing the names passed to the context in Parser.
			String str = Sql.Extract_Alvonix_MatterFilingTypes_Select;
			return LegacyParser.ListAsync<MatterFilingTypes>(ConnectionString, ConnectionType, Parser, str, Token);
		}
	}
}
