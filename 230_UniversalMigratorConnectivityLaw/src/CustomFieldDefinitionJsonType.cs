namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// Values are fixed explicitly; append new kinds rather than renumbering existing ones.
/// </summary>
public enum CustomFieldDefinitionJsonType {
    Unknown = default,
    Text = 1,
    Text_MultiLine = 2,
    Date = 3,
    CheckBox = 4,
    DropDown_List = 5,
    Group = 6,
    Team_User = 7,
    Email_Address = 8,
    Contacts = 9,
    Integer = 10,
    Matters = 11
}
