/*
 * Describes a user row for CSV, binding each property to a column name, and builds the mapping
 * list that pairs source keys with those column names under a shared prefix. JsonMap is static and
 * needs no instance.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using CsvHelper;
using UniversalMigrator.Common.Clio;

namespace UniversalMigrator.Inject.Clio.Agents;

// ReSharper disable once InconsistentNaming
[CsvRecord]
partial record UserCsv: DisplayRecord
{
    [CsvColumn("id")] public string? Id { get; init; }
    [CsvColumn("email")] public string Email { get; init;}
    [CsvColumn("first_name")] public string First_Name { get; init;}
    [CsvColumn("last_name")] public string Last_Name { get; init; }
    [CsvColumn("initials")] public string? Initials { get; init; }
    [CsvColumn("time_zone")] public string? Time_Zone { get; init; }
    [CsvColumn("address")] public string Address { get; init; }
    [CsvColumn("city")] public string City { get; init; }
    [CsvColumn("region")] public string Region { get; init; }
    /// <summary>
    /// The column name is postalcode with no underscore, while JsonMap reads the source key
    /// postal_code and maps it onto this column.
    /// </summary>
    [CsvColumn("postalcode")] public string PostalCode { get; init; }
    [CsvColumn("country")] public string Country { get; init; }
    [CsvColumn("phone")] public string Phone { get; init; }
    [CsvColumn("subscription_type")] public string Subscription_Type { get; init; }
    /// <summary>
    /// Enabled is the only non-string column and defaults to false when not set.
    /// </summary>
    [CsvColumn("enabled")] public bool Enabled { get; init; }

    public static LinkedList<CsvMapJson> JsonMap()
    {
        // Every To value is this prefix followed by a column name from the attributes above.
        var fromPrefix = DataHelp.FromPrefix;
        // Holds fourteen entries, one per column, listed in the reverse of the property order.
        var list = new LinkedList<CsvMapJson>
        {
            new () {From = "id", To = fromPrefix + "id"},
            new () {From = "enabled", To = fromPrefix + "enabled"},
            new () {From = "subscription_type", To = fromPrefix + "subscription_type"},
            new () {From = "phone", To = fromPrefix + "phone"},
            new () {From = "country", To = fromPrefix + "country"},
            new () {From = "postal_code", To = fromPrefix + "postalcode"},
            new () {From = "region", To = fromPrefix + "region"},
            new () {From = "city", To = fromPrefix + "city"},
            new () {From = "address", To = fromPrefix + "address"},
            new () {From = "time_zone", To = fromPrefix + "time_zone"},
            new () {From = "initials", To = fromPrefix + "initials"},
            new () {From = "last_name", To = fromPrefix + "last_name"},
            new () {From = "first_name", To = fromPrefix + "first_name"},
            new () {From = "email", To = fromPrefix + "email"}
        };

        // The list is passed through AsLower and then ToLinkedList before being returned.
        return list.AsLower().ToLinkedList();
    }
}
