/*
 * Declares four enumerations for booking fields, booking statuses, event type locations and
 * response statuses. Each starts with Unknown as zero, so an unset or default value reads as
 * Unknown.
 */
using System;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal
{
    /// <summary>
    /// Members after Unknown take consecutive values from 1, so near-identical names such as
    /// CheckBox, Checkbox and Checkbox__ are separate values.
    /// </summary>
    public enum BookingFieldJsonType
    {
        Unknown = 0,
        Name,
        Email,
        Radio,
        RadioInput,
        TextArea,
        Text,
        MultiEmail,
        Phone,
        Address,
        Number,
        Select,
        MultiSelect,
        CheckBox,
        Boolean,
        Url,
        SingleLineText,
        Checkbox,
        MultilineText,
        Radio_,
        Email_,
        Checkbox_,
        Multiselect,
        Checkbox__
    }

    public enum BookingJsonStatus
    {
        Unknown = 0,
        Pending,
        Accepted,
        Rejected,
        Cancelled
    }

    public enum EventTypeJsonLocationType
    {
        Unknown = 0,
        Address,
        Link,
        Integration,
        Phone,
        OrganizersDefaultApp
    }

    public enum ResponseJsonStatus
    {
        Unknown = 0,
        Success,
        Error
    }
}
