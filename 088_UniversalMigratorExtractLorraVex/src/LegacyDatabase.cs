/*
 * Gives this extractor access to the legacy database. It registers one list function per legacy
 * row type, and these serve the agents' typed listing. It can also list the columns of a named
 * table straight from the connection's string and type.
 */
using System.Threading;
using System.Collections.Generic;


namespace UniversalMigrator.Extract.LorraVex;

using Legacy;



class LegacyDatabase :
    LegacyDatabaseBase
{
    /// <summary>
    /// Skips the registered row sources and queries column metadata directly. The table name is
    /// passed on as given.
    /// </summary>
    public IAsyncEnumerable<TableColumn> ListTableColumnsAsync(
        string Table,
        CancellationToken Token = default
        )
    {
        return TableColumn.ListAsync(
            Connection.ConnectionString,
            Connection.ConnectionType,
            Table,
            Token
        );
    }



    /// <summary>
    /// Builds a new invoker set on each call, with one ListAsync delegate per legacy row type. The
    /// types cover contacts and their addresses, documents, matters with their fields, dates, notes
    /// and values, lookup lists, tasks and users.
    /// </summary>
    protected override LegacyDatabaseInvokers GetSources()
    {
        var Output = new LegacyDatabaseInvokers();

        Output.Add(Contact.ListAsync);
        Output.Add(ContactEmailAddress.ListAsync);
        Output.Add(ContactPhoneAddress.ListAsync);
        Output.Add(ContactPostalAddress.ListAsync);

        Output.Add(DateLabel.ListAsync);

        Output.Add(DocumentCategory.ListAsync);
        Output.Add(DocumentFile.ListAsync);
        Output.Add(DocumentFileNote.ListAsync);

        Output.Add(InsurancePolicy.ListAsync);

        Output.Add(Matter.ListAsync);
        Output.Add(MatterCategory.ListAsync);
        Output.Add(MatterCategoryParticipant.ListAsync);
        Output.Add(MatterCustomFieldDefinition.ListAsync);
        Output.Add(MatterCustomFieldValue.ListAsync);
        Output.Add(MatterDate.ListAsync);
        Output.Add(MatterNote.ListAsync);
        Output.Add(MatterValue.ListAsync);
        Output.Add(MatterValueCode.ListAsync);
        Output.Add(MatterValueNote.ListAsync);
        Output.Add(MatterValuePayment.ListAsync);

        Output.Add(Office.ListAsync);

        Output.Add(Party.ListAsync);
        Output.Add(PartyRole.ListAsync);

        Output.Add(Picklist.ListAsync);
        Output.Add(PicklistItem.ListAsync);
        Output.Add(PracticeArea.ListAsync);
        Output.Add(Prefix.ListAsync);
        Output.Add(Suffix.ListAsync);

        Output.Add(TaskEntry.ListAsync);
        Output.Add(User.ListAsync);

        return Output;
    }

}
