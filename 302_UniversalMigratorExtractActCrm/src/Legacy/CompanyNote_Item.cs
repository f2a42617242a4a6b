using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy
{
	///<summary>The <see cref="CompanyNote"/> model class.</summary>
	internal partial record CompanyNote : LegacyRecord<(Guid CompanyId, Guid NoteId)>
	{
		///<summary>The associated company.</summary>
		public required Guid CompanyId { get; init; }

		///<summary>The associated note.</summary>
		public required Guid NoteId { get; init; }

		///<inheritdoc/>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder);

		/// <summary>
		/// Maps one row of the company-note link query to a record; the link has no key of its own,
		/// so the pair of company and note identifiers serves as the key.
		/// </summary>
		private static CompanyNote Parser(System.Data.DataReaderParserContext Context)
		{
			// Both identifiers are read once into locals so that the composite key and the two
			// properties always hold the same values.
			Guid companyId = Context.CompanyId(companynote_ColumnNames);
			Guid noteId = Context.NoteId(companynote_ColumnNames);
			// A duplicate company and note pair in the result set yields two records with equal
			// keys; nothing here removes them.
			return new()
			{
				Id = (companyId, noteId),
				CompanyId = companyId,
				NoteId = noteId
			};
		}

		///<summary>Lists instances from the legacy database.</summary>
		///<param name="ConnectionString">The connection string.</param>
		///<param name="ConnectionType">The connection type.</param>
		///<param name="Token">A cancellation token.</param>
		///<returns>A list of the result set.</returns>
		public static IAsyncEnumerable<CompanyNote> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
			LegacyParser.ListAsync<CompanyNote>(ConnectionString, ConnectionType, Parser, companynote_Query, Token);
	}
}
