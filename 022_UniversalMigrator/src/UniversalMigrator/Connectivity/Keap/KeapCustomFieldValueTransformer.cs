/*
 * Two enums list custom field value types and the record types a custom field can belong to;
 * Unknown is zero in each, so an unset value reads as Unknown.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Keap;

public enum CustomFieldDefinitionFieldType
{
    Unknown = 0,
    /// <summary>
    /// Later members count up from 1 in order, so inserting or reordering members renumbers the
    /// ones after it.
    /// </summary>
    Currency,
    Date,
    DateTime,
    DayOfWeek,
    Drilldown,
    Email,
    Month,
    ListBox,
    Name,
    WholeNumber,
    DecimalNumber,
    Percent,
    PhoneNumber,
    Radio,
    Dropdown,
    SocialSecurityNumber,
    State,
    Text,
    TextArea,
    User,
    UserListBox,
    Website,
    Year,
    YesNo
}

public enum CustomFieldDefinitionParentType
{
    Unknown = 0,
    Contact,
    Referral_Partner,
    Opportunity,
    Task_Note_Appointment,
    Company,
    Order,
    Subscription
}
