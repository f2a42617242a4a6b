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
	/// The <c>MatterUser</c> record.
	/// </summary>
	internal record MatterUser : LegacyRecord<(Int64, Int64)>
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
		/// Gets the user identifier.
		/// </summary>
		/// <value>The user identifier.</value>
		public required Int64 UserId
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the sort order.
		/// </summary>
		/// <value>The sort order.</value>
		public required Int64 Sort
		{
			get;
			init;
		}

		/// <summary>
		/// Gets a value indicating whether the user is transferred to forms.
		/// </summary>
		/// <value><c>true</c> if the user is transferred to forms; otherwise <c>false</c>.</value>
		public required Boolean TransferToForms
		{
			get;
			init;
		}

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder);
		}

		/// <summary>
		/// Parse the specified <see cref="DataReaderParserContext"/>, create and return the instance.
		/// </summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/>.</param>
		/// <returns>An instance.</returns>
		private static MatterUser Parser(DataReaderParserContext Context)
		{
			// mu.case_id,
			var caseName = Context.CaseId("matter");

			// [CASE_WORKER_ID]
			var worker = Context.CaseWorkerId("caseworker");

            // The identifier is the pair (matter, case worker), so the query must return each user
            // at most once per matter; a second row for the same pair would give two records with
            // one key.
            return new MatterUser
            {
				Id = (caseName, worker),
				MatterId = caseName,
				UserId = worker,
				Sort = Context.TryParseLong("display_order"),
				TransferToForms = Context.TryParseBool("current")
			};
		}

		/// <summary>
		/// Fetch an <see cref="IAsyncEnumerable{MatterUser}"/> from the database.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use.</param>
		/// <param name="ConnectionType">The type of connection to use.</param>
		/// <param name="Token">The <see cref="CancellationToken"/>.</param>
		/// <returns>The requested <see cref="IAsyncEnumerable{MatterUser}"/>.</returns>
		public static IAsyncEnumerable<MatterUser> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken))
		{
			// The select statement must alias its columns "matter", "caseworker", "display_order"
			// and "current".
			String str = Sql.Extract_Alvonix_MatterUser_Select;
			return LegacyParser.ListAsync<MatterUser>(ConnectionString, ConnectionType, Parser, str, Token);
		}
	}
}
