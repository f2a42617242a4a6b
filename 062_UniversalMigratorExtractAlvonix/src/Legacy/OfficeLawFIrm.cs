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
	/// The <c>OfficeLawFIrm</c> record.
	/// </summary>
	internal record OfficeLawFIrm : LegacyRecord<Int64>
	{
		/// <summary>
		/// Gets or sets the reference code.
		/// </summary>
		/// <value>The reference code.</value>
		public required String ReferenceCode
		{
			// Unlike the other properties this one has a setter, so the reference code can still
			// change after parsing.
			get;set;
		}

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
			// Both the reference code and the description are added to the data part, in that
			// order.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(ReferenceCode, Description);
		}

		/// <summary>
		/// Parse the specified <see cref="DataReaderParserContext"/>, create and return the instance.
		/// </summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/>.</param>
		/// <returns>An instance.</returns>
		private static OfficeLawFIrm Parser(DataReaderParserContext Context)
		{
			return new OfficeLawFIrm
             {
                // of.id,
             Id = Context.TryParseLong("id"),
                // of.reference_code,
            ReferenceCode = Context.TryParseString("code", true),
             Description = Context.Name("name")
            };
		}

		/// <summary>
		/// Fetch an <see cref="IAsyncEnumerable{OfficeLawFIrm}"/> from the database.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use.</param>
		/// <param name="ConnectionType">The type of connection to use.</param>
		/// <param name="Token">The <see cref="CancellationToken"/>.</param>
		/// <returns>The requested <see cref="IAsyncEnumerable{OfficeLawFIrm}"/>.</returns>
		public static IAsyncEnumerable<OfficeLawFIrm> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken))
		{
			// The select statement must return columns aliased "id", "code" and "name".
			String str = Sql.Extract_Alvonix_OfficeLawFIrm_Select;
			return LegacyParser.ListAsync<OfficeLawFIrm>(ConnectionString, ConnectionType, Parser, str, Token);
		}
	}
}
