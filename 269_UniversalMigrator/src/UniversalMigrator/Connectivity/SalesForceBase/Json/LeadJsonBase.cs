/*
 * Holds a Salesforce lead as an immutable record whose init-only properties are set when it is
 * created, and adds the lead's name parts to the debugger display that the base record builds.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// See Also: [SalesForce Lead REST API](https://developer.salesforce.com/docs/atlas.en-us.object_reference.meta/object_reference/sforce_api_objects_lead.htm)
/// </summary>

public record LeadJsonBase : JsonBase
{
    public string Company { get; init; }

    public AddressJson Address { get; init; }

    public string Description { get; init; }

    public string Email { get; init; }

    public string Fax { get; init; }

    public string Phone { get; init; }

    public string MobilePhone { get; init; }

    public string Individual { get; init; }

    public string IndividualId { get; init; }

    public string LeadSource { get; init; }

    public string Status { get; init; }

    public string Salutation { get; init; }

    public string FirstName { get; init; }

    public string MiddleName { get; init; }

    public string LastName { get; init; }

    public string Suffix { get; init; }

    public string Title { get; init; }

    public string Website { get; init; }

    /// <summary>
    /// Lets the base record fill the builder first, then appends first, middle and last name, in
    /// that order, to the Data section of the builder it returns.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FirstName, MiddleName, LastName);
    }
}
