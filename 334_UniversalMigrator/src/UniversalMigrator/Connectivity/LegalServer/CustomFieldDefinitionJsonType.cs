/*
 * Custom field value kinds; Unknown is zero, so an unset value defaults to it.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public enum CustomFieldDefinitionJsonType
{
    Unknown = 0,
    Text,
    Text_MultiLine,
    Date,
    CheckBox,
    DropDown_List,
    Group,
    Team_User,
    Email_Address,
    Contacts,
    Integer,
    Matters,
}
