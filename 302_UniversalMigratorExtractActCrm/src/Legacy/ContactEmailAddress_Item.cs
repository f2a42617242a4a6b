using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy
{
	///<summary>The <see cref="ContactEmailAddress"/> model class.</summary>
	internal partial record ContactEmailAddress : LegacyRecord<Guid>
	{
		///<summary>The address type.</summary>
		public required Guid TypeId { get; init; }

		///<summary>The person, if any.</summary>
		public required Guid? PersonId { get; init; }

		///<summary>The company, if any.</summary>
		public required Guid? CompanyId { get; init; }

		///<summary>The value.</summary>
		public required string Value { get; init; }

		///<inheritdoc/>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).
				Data.Add(Value);

		/// <summary>
		/// Maps one row of the e-mail address query to a record; the same column-name set is passed
		/// to every reader so all fields come from the same row layout.
		/// </summary>
		private static ContactEmailAddress Parser(System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = Context.TryParseGuid(contactemailaddress_ColumnNames),
				TypeId = Context.TypeId(contactemailaddress_ColumnNames),
				PersonId = Context.PersonId(contactemailaddress_ColumnNames).DefaultIsNull(),
				CompanyId = Context.CompanyId(contactemailaddress_ColumnNames).DefaultIsNull(),
				Value = Context.TryParseString(contactemailaddress_ColumnNames.Value, notNull: true)
			};

		///<summary>Lists instances from the legacy database.</summary>
		///<param name="ConnectionString">The connection string.</param>
		///<param name="ConnectionType">The connection type.</param>
		///<param name="Token">A cancellation token.</param>
		///<returns>A list of the result set.</returns>
		public static IAsyncEnumerable<ContactEmailAddress> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
			LegacyParser.ListAsync<ContactEmailAddress>(ConnectionString, ConnectionType, Parser, contactemailaddress_Query, Token);
	}
}
