using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawCloud.Legacy;

using Legacy = UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents the basic data schema of LawCloud® <c>Contacts</c> stored in the database.
/// </summary>
internal record Contact : Legacy.LegacyRecord<long>
{
	/// <summary>
	/// Gets a string representing the phone number details for contact.
	/// </summary>
	public required string ML_1Details { get; init; }
	/// <summary>
	/// Gets a string representing the email address details for contact.
	/// </summary>
	public required string ML_2Details { get; init; }
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(ML_1Details).Postfix.Add(ML_2Details);
	/// <summary>
	/// The Plaintiff column names are only aliases from the query below and must stay in step with
	/// it. ML_1Details comes from MultilineText1 and ML_2Details from MultilineText2. There is no
	/// grouping, so each ListValues row for law firm 0 becomes one contact. Duplicate rows come
	/// through unchanged.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) => new Contact { Id = Context.TryParseLong("PlaintiffId"), ML_1Details = Context.TryParseString("PlaintiffDetails", true), ML_2Details = Context.TryParseString("PlaintiffEmailDetails", true), };
	/// <summary>
	/// Returns a list of contacts within the LawCloud® billing system from the database.
	/// </summary>
	/// <param name="ConnectionString">Represents the connection string to the underlying data provider.</param>
	/// <param name="ConnectionType">Represents the <see cref="DatabaseConnectionType"/> for the underlying database type.</param>
	/// <param name="Token">The cancellation token to monitor for cancellation requests.</param>
	public static IAsyncEnumerable<Contact> Contacts(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, """
			SELECT LV.ValueId AS PlaintiffId, LV.MultilineText1 AS PlaintiffDetails, LV.MultilineText2 AS PlaintiffEmailDetails
			FROM ListValues AS LV
			WHERE (LV.LawFirmID = 0)
			""", Token);
}
