namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// The column names and the query that <see cref="Parser"/> and <see cref="ListAsync"/> read. The
/// original names are not in this repository; each column is named after its constant.
/// </summary>
public partial record ContactNote
{
    const string SQLList = "SELECT * FROM contact_notes";

    const string ColumnClientID = "ClientID";
    const string ColumnDescription = "Description";
    const string ColumnIDContactsID = "IDContactsID";
}
