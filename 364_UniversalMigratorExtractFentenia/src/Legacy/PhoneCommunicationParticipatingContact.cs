/*
 * Reads rows that pair a phone communication id with a contact id as
 * PhoneCommunicationParticipatingContact records. ListAsync takes the participating-contacts SQL
 * from Local.Sql and passes it with the private Parser to LegacyParser.ListAsync, then chains
 * WhereIsNotDefault onto the result. Parser fills the shared BaseRecord fields plus the two ids.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

record PhoneCommunicationParticipatingContact : BaseRecord
{
    [CsvColumn(Optional = true)]
    public required Guid? PhoneCommunicationId { get; init; }

    [CsvColumn(Optional = true)]
    public required Guid? ContactId { get; init; }
    /// <summary>
    /// Returns the base display unchanged, so neither id field appears in the debugger text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// The phone-communication key is read from Local.Property.PhoneCommId, not from a
	/// PhoneCommunicationId name, while ContactId uses the matching ContactId name.
	/// </summary>
	private static PhoneCommunicationParticipatingContact Parser(DataReaderParserContext Context) => new PhoneCommunicationParticipatingContact()
	{
        Id = Context.Id(Local.Property.Id),
        Created_At_Utc = Context.Created_At(Local.Property.CreatedAt),
        Updated_At_Utc = Context.Updated_At(Local.Property.UpdatedAt),
        Created_By = Context.Created_By(Local.Property.CreatedBy),
        Updated_By = Context.Updated_By(Local.Property.UpdatedBy),
        DisplayName = Context.DisplayName(Local.Property.DisplayName),
        DisplayText = Context.DisplayText(Local.Property.DisplayText),
        PhoneCommunicationId = Context.PhoneCommunicationId(Local.Property.PhoneCommId),
        ContactId = Context.ContactId(Local.Property.ContactId),
	};

	public static IAsyncEnumerable<PhoneCommunicationParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SqlCommand = Local.Sql.PhoneCommunicationParticipatingContactsQuery();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token).WhereIsNotDefault<PhoneCommunicationParticipatingContact>();
	}
}
