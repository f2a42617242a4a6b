/*
 * Holds a Salesforce profile as an immutable named record and shows its user type and name when
 * debugging.
 */
using System;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// See Also: [Salesforce Profile REST API](https://developer.salesforce.com/docs/atlas.en-us.object_reference.meta/object_reference/sforce_api_objects_profile.htm)
/// </summary>

public record ProfileJsonBase : NamedJsonBase
{
    public string Description { get; init; }

    public string UserLicenseId { get; init; }

    public string UserType { get; init; }

    /// <summary>
    /// Puts the user type in the Type section and the name in Data, after the base content.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(UserType).Data.Add(Name);
    }
}
