namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// The column names and the query that <see cref="Parser"/> and <see cref="ListAsync"/> read. The
/// original names are not in this repository; each column is named after its constant.
/// </summary>
public partial record Contact
{
    const string SQLList = "SELECT * FROM contact";

    const string ColumnGroup = "Group";
    const string ColumnIDINTContactsID = "IDINTContactsID";
    const string ColumnIDINTUserID = "IDINTUserID";
    const string ColumnIsActive = "IsActive";
    const string Column_BillingAddress1_City = "BillingAddress1_City";
    const string Column_BillingAddress1_Country = "BillingAddress1_Country";
    const string Column_BillingAddress1_Other = "BillingAddress1_Other";
    const string Column_BillingAddress1_PostalCode = "BillingAddress1_PostalCode";
    const string Column_BillingAddress1_Region = "BillingAddress1_Region";
    const string Column_BillingAddress1_Street1 = "BillingAddress1_Street1";
    const string Column_BillingAddress1_Street2 = "BillingAddress1_Street2";
    const string Column_BillingAddress1_To1 = "BillingAddress1_To1";
    const string Column_BillingAddress1_To2 = "BillingAddress1_To2";
    const string Column_Email = "Email";
    const string Column_FullName = "FullName";
    const string Column_LedesClientId = "LedesClientId";
    const string Column_Phone_Cell = "Phone_Cell";
    const string Column_Phone_Fax = "Phone_Fax";
    const string Column_Phone_Work = "Phone_Work";
    const string Column_PointOfContact = "PointOfContact";
}
