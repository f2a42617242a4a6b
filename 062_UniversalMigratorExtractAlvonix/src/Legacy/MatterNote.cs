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
	/// The <c>MatterNote</c> record.
	/// </summary>
	internal record MatterNote : LegacyRecord<long>
	{
		/// <summary>
		/// Gets the matter identifier.
		/// </summary>
		/// <value>The matter identifier.</value>
		public required Int64 MatterId
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the description as HTML.
		/// </summary>
		/// <value>The description as HTML.</value>
		public required String DescriptionHtml
		{
			get;
			init;
		}

		/// <summary>
		/// Gets who last updated the note.
		/// </summary>
		/// <value>Who last updated the note.</value>
		public required String Updated_By
		{
			get;
			init;
		}

		/// <summary>
		/// Gets when the note was created.
		/// </summary>
		/// <value>When the note was created.</value>
		public required DateTime Created_At
		{
			get;
			init;
		}

		/// <summary>
		/// Gets when the note was last updated.
		/// </summary>
		/// <value>When the note was last updated.</value>
		public required DateTime Updated_At
		{
			get;
			init;
		}

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The HTML description goes into the data part of the debugger display and may be
			// long, since it is not shortened here.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(DescriptionHtml);
		}

		/// <summary>
		/// Parse the specified <see cref="DataReaderParserContext"/>, create and return the instance.
		/// </summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/>.</param>
		/// <returns>An instance.</returns>
		private static MatterNote Parser(DataReaderParserContext Context)
		{
			// The matter key goes through CaseId rather than TryParseLong, so it is read the same
			// way as in the other matter-linked records and can be joined with them.
			return new MatterNote
             {
                // d.id
             Id = Context.TryParseLong("id"),
                // d.case_id
             MatterId = Context.CaseId("matter"),
             DescriptionHtml = Context.TryParseString("description", true),
             Created_At = Context.CreationDate("createdat"),
                // d.updated_at
             Updated_At = Context.UpdateDate("updatedat"),
                // m.updated_by
             Updated_By = Context.TryParseString("updatedby", true)
            };
		}

		/// <summary>
		/// Fetch an <see cref="IAsyncEnumerable{MatterNote}"/> from the database.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use.</param>
		/// <param name="ConnectionType">The type of connection to use.</param>
		/// <param name="Token">The <see cref="CancellationToken"/>.</param>
		/// <returns>The requested <see cref="IAsyncEnumerable{MatterNote}"/>.</returns>
		public static IAsyncEnumerable<MatterNote> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken))
		{
			String str = Sql.Extract_Alvonix_MatterNote_Select;
			return LegacyParser.ListAsync<MatterNote>(ConnectionString, ConnectionType, Parser, str, Token);
		}
	}
}
