/*
 * Defines the known regional shards as static Shard instances, each with login, design and
 * conflict-report hosts plus a case-insensitive dictionary of environments keyed by name.
 * CreateEnvironments builds that dictionary and also files the first listed environment under the
 * empty key, so an empty-key lookup finds an environment on every shard defined here. Default
 * points at one of these instances, so the order of static initialisation matters.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class Shards
{
    /// <summary>
    /// AU1 is the only shard here with two named environments; its Production entry is listed
    /// first, so that is the one also returned for the empty key.
    /// </summary>
    public static Shard AU1 { get; } = new()
    {
        Name = "AU1",
        Host_Login = "https://leap1.leap.com.au/Login/index.aspx",
        Host_Design = "https://client1-au.adi.intuit.com/OfficeExpress/LeapDesign.aspx",
        Host_ConflictReport = "https://client1-au.adi.intuit.com/OfficeExpress/ConflictingChanges.aspx",
        Environments = CreateEnvironments(
        [
            new ShardEnviroment
            {
                // Key becomes the dictionary key and is compared without regard to case, so
                // "production" finds this entry too.
                Key = "Production",
                Host_Reporting = "https://bi.leap1.leap.com.au",
                Host_Reporting_Key = "PSbl54WiT4tL0d9KxsrucTMDNmRBj5qXw+48JMB6kPo=",
                Host_Accounting = "https://p-7-au.adi.intuit.com/OfficeExpress/Services/FileStorage",
                Host_Documents = "https://p-au.documents.adi.intuit.com/OfficeExpress/Services/DocsService",
                Host_Invoices = "https://aups.webservices.intuit.com.au/Businesslink/BusinessLinkServices.svc",
                Host_Invoices_Options = "https://aups.webservices.intuit.com.au/Businesslink/ApiServices.svc",
                Host_Services = "https://client1-au.adi.intuit.com/OfficeExpress/Services"
            },
            new ShardEnviroment
            {
                Key = "Staging",
                Host_Reporting = "https://bi.leap1.leap.com.au",
                Host_Reporting_Key = "PSbl54WiT4tL0d9KxsrucTMDNmRBj5qXw+48JMB6kPo=",
                Host_Accounting =
                    "https://m-7-au.adi.intuit.com/OfficeExpress/Services/FileStorage ",
                Host_Documents = "https://p-au.documents.adi.intuit.com/OfficeExpress/Services/DocsService",
                Host_Invoices = "https://aups.webservices.intuit.com.au/Businesslink/BusinessLinkServices.svc",
                Host_Invoices_Options = "https://aups.webservices.intuit.com.au/Businesslink/ApiServices.svc",
                Host_Services = "https://client1au-staging.adi.intuit.com/OfficeExpress/Services"
            }
        ])
    };

    /// <summary>
    /// US1, CA1 and UK1 each list a single environment whose Key is already empty.
    /// </summary>
    public static Shard US1 { get; } = new()
    {
        Name = "US1",
        Host_Login = "https://c1-us.adi.intuit.com/Login/index.aspx",
        Host_Design = "https://c1-us.adi.intuit.com/OfficeExpress/LeapDesign.aspx",
        Host_ConflictReport = "https://c1-us.adi.intuit.com/OfficeExpress/ConflictingChanges.aspx",
        Environments = CreateEnvironments([
            new ShardEnviroment
            {
                // CreateEnvironments still appends a copy with the same empty key. DistinctBy
                // keeps this first entry and drops the copy, so the dictionary ends up with
                // exactly one entry.
                Key = "",
                Host_Reporting = "https://bi.leap1.leap.com.au",
                Host_Reporting_Key = "klHkQGMBZL7obt+TyOuyt94AqilNaJr1/6v5zzqXZtc=",
                Host_Accounting = "https://c1-us.adi.intuit.com/OfficeExpress/Services/FileStorage",
                Host_Documents = "https://c1-us.adi.intuit.com/OfficeExpress/Services/DocsService",
                Host_Invoices = "https://nacq-x.businesslink.intuit.com/OT/Businesslink/BusinessLinkServices.svc",
                Host_Invoices_Options = "https://nacq-x.businesslink.intuit.com/OT/Businesslink/ApiServices.svc",
                Host_Services = "https://c1-us.adi.intuit.com/OfficeExpress/Services"
            }
        ])
    };

    public static Shard CA1 { get; } = new()
    {
        Name = "CA1",
        Host_Login = "https://c1-ca.adi.intuit.com/Login/index.aspx",
        Host_Design = "https://c1-ca.adi.intuit.com/OfficeExpress/LeapDesign.aspx",
        Host_ConflictReport = "https://c1-ca.adi.intuit.com/OfficeExpress/ConflictingChanges.aspx",
        Environments = CreateEnvironments(
        [
            new ShardEnviroment
            {
                Key = "",
                Host_Reporting = "https://bi.leap1.leap.com.au",
                Host_Reporting_Key = "ObF0Mk4O0/k4QrEhl0cijDf8SfIVD2Uaou/2AnO4aqQ=",
                Host_Accounting = "https://c1-ca.adi.intuit.com/OfficeExpress/Services/FileStorage",
                Host_Documents = "https://c1-ca.adi.intuit.com/OfficeExpress/Services/DocsService",
                Host_Invoices = "https://cans-x.intuit.com/OT/Businesslink/BusinessLinkServices.svc",
                Host_Invoices_Options = "https://cans-x.intuit.com/OT/Businesslink/ApiServices.svc",
                Host_Services = "https://c1-ca.adi.intuit.com/OfficeExpress/Services"
            }
        ])
    };

    public static Shard UK1 { get; } = new()
    {
        Name = "UK1",
        Host_Login = "https://uk1.leap.co.uk/Login/index.aspx",
        Host_Design = "https://uk1.leap.co.uk/OfficeExpress/LeapDesign.aspx",
        Host_ConflictReport = "https://uk1.leap.co.uk/OfficeExpress/ConflictingChanges.aspx",
        Environments = CreateEnvironments(
        [
            new ShardEnviroment
            {
                Key = "",
                Host_Reporting = "https://bi.uk1.leap.co.uk",
                Host_Reporting_Key = "FLUl9YXW5fuzewx/ndUFmp3J5fNUz0xr/34dJ+ywOLY=",
                Host_Accounting = "https://p-1-uk1.adi.intuit.com/OfficeExpress/Services/FileStorage",
                Host_Documents = "https://p-1-au.documents.adi.intuit.com/OfficeExpress/Services/DocsService",
                Host_Invoices = "https://uks-x.intuit.co.uk/OT/Businesslink/BusinessLinkServices.svc",
                Host_Invoices_Options = "https://uks-x.intuit.co.uk/OT/Businesslink/ApiServices.svc",
                Host_Services = "https://uk1.leap.co.uk/OfficeExpress/Services"
            }
        ])
    };

    /// <summary>
    /// Returns the same instance as US1, not a copy. Auto-property initialisers run in textual
    /// order, so this line must stay below US1; placed above it, Default would read the not-yet-set
    /// US1 and be null.
    /// </summary>
    public static Shard Default { get; } = US1;
    
    /// <summary>
    /// Turns the listed environments into the lookup used for Shard.Environments, adding the
    /// empty-key alias for the first entry.
    /// </summary>
    private static ImmutableDictionary<string, ShardEnviroment> CreateEnvironments(IEnumerable<ShardEnviroment> Input)
    {
        // Copied to a list so the alias can be appended without changing the caller's sequence.
        var list = Input.ToList();
        // The alias is added last, so an entry that already has the empty key takes precedence
        // over it.
        if (list.FirstOrDefault() is { } y)
            list.Add(y with { Key = "" });

        // For AU1 the list is Production, Staging, then the Production copy with an empty Key,
        // which gives three keys. DistinctBy compares keys case-sensitively, so two keys that
        // differ only in case both reach ToImmutableDictionary. That call then throws
        // ArgumentException for them under the case-insensitive comparer.
        return list
            .DistinctBy(x => x.Key)
            .ToImmutableDictionary(x => x.Key, StringComparer.InvariantCultureIgnoreCase);
    }
}
