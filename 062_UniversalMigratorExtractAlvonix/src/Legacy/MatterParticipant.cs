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
	/// The <c>MatterParticipant</c> record.
	/// </summary>
	internal record MatterParticipant : LegacyRecord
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
		/// Gets the contact identifier.
		/// </summary>
		/// <value>The contact identifier.</value>
		public required Int64 ContactId
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the role identifier.
		/// </summary>
		/// <value>The role identifier.</value>
		public required Int64 RoleId
		{
			get;
			init;
		}

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// With no Id and nothing added, the debugger display has only what the base builder
			// shows; add the matter and contact here if they should appear.
			return base.GetDebuggerDisplayBuilder(Builder);
		}

		/// <summary>
		/// Parse the specified <see cref="DataReaderParserContext"/>, create and return the instance.
		/// </summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/>.</param>
		/// <returns>An instance.</returns>
		private static MatterParticipant Parser(DataReaderParserContext Context)
		{
			// This record has no identifier of its own: it derives from the non-generic
			// LegacyRecord and Parser sets no Id, so a participant is described only by its
			// matter, contact and role.
			return new MatterParticipant
             {
            // mp.case_id ,
            MatterId = Context.CaseId("matter"),
            // mp.client_id,
            ContactId = Context.ClientId("contact"),
            // mp.role_id
            RoleId = Context.TryParseLong("role")
            };
		}

		/// <summary>
		/// Fetch an <see cref="IAsyncEnumerable{MatterParticipant}"/> from the database.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use.</param>
		/// <param name="ConnectionType">The type of connection to use.</param>
		/// <param name="Token">The <see cref="CancellationToken"/>.</param>
		/// <returns>The requested <see cref="IAsyncEnumerable{MatterParticipant}"/>.</returns>
		public static IAsyncEnumerable<MatterParticipant> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken))
		{
			// The select statement must return columns aliased "matter", "contact" and "role" for
			// Parser to find them.
			String str = Sql.Extract_Alvonix_MatterParticipant_Select;
			return LegacyParser.ListAsync<MatterParticipant>(ConnectionString, ConnectionType, Parser, str, Token);
		}
	}
}
