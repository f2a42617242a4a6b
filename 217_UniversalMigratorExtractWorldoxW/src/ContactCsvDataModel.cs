/*
 * Models the three columns of a contact CSV file and turns them into a ContactCsvConfiguration.
 * GetColumns hands the columns to the base CsvDataModel, and GetConfig maps each column to its
 * header reference.
 */
namespace UniversalMigrator.Extract.Worldox.Wpf;

using System.Collections.Generic;

using CsvHelper.Configuration;

using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Worldox.Agents;

using PostSharp.Patterns.Model;

[NotifyPropertyChanged]
public class ContactCsvDataModel: CsvDataModel
{
    CodeColumnDataModel contactId;
    ColumnDataModel contactDescription;
    ColumnDataModel contactStatus;
    
    public CodeColumnDataModel ContactId => contactId;
    public ColumnDataModel ContactDescription => contactDescription;
    public ColumnDataModel ContactStatus => contactStatus;

    /// <summary>
    /// Yields the columns in a fixed order: ID, then description, then status.
    /// </summary>
    protected override IEnumerable<ColumnDataModel> GetColumns()
    {
        yield return ContactId;
        yield return ContactDescription;
        yield return ContactStatus;
    }
    
    /// <summary>
    /// Each call builds a new configuration from the columns' current header references, so later
    /// column changes need another call.
    /// </summary>
    public ContactCsvConfiguration GetConfig()
    {
        return new ContactCsvConfiguration
        {
            ContactIdColumn = ContactId.ToHeaderReference(),
            ContactDescriptionColumn = ContactDescription.ToHeaderReference(),
            ContactStatusColumn = ContactStatus.ToHeaderReference()
        };
    }
}
