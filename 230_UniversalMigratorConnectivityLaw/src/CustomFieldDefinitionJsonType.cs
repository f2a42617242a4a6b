/*
 * Names eleven custom field kinds numbered 1 to 11, with zero as Unknown, plus alias names that
 * reuse those numbers.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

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
    Matters = 11,
    // The names that callers at another version use for the types above.
    TEXT_LINE = Text,
    TEXT_AREA = Text_MultiLine,
    DATE = Date,
    CHECKBOX = CheckBox,
    /// <summary>
    /// SELECT, Dropdown and Choice all equal 5, so parsing any gives DropDown_List, and ToString of
    /// 5 may return any of these names.
    /// </summary>
    SELECT = DropDown_List,
    Dropdown = DropDown_List,
    Choice = DropDown_List,
    DIVIDER = Group,
    EMAIL = Email_Address,
    NUMBER = Integer,
    USER = Team_User,
    CONTACT = Contacts,
    MATTER = Matters,
}
