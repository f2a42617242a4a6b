/*
 * Carries contact fields for JSON: account, individual and manager ids, names, job data, email,
 * phone numbers and two addresses; every member is optional and set only at creation.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record ContactJsonBase : JsonBase
{
    public string? AccountId { get; init; }

    public string? IndividualId { get; init; }
    
    public string? ReportsToId { get; init; }

    /// <summary>
    /// Text Area(2000)
    /// </summary>
    public string? Description { get; init; }

    public string? FirstName { get; init; }

    public string? LastName { get; init; }

    public string? Salutation { get; init; }

    public string? Title { get; init; }

    public string? Department { get; init; }

    public string? Assistant { get; init; }

    public string? Email { get; init; }

    public string? Fax { get; init; }

    // Phone
    public string? Phone { get; init; }

    public string? HomePhone { get; init; }

    public string? AssistantPhone { get; init; }

    public string? OtherPhone { get; init; }

    // Mobile
    public string? MobilePhone { get; init; }
    
    /// <summary>
    /// Nested object; IsNotBlank on it looks only at Street.
    /// </summary>
    public AddressJson? MailingAddress { get; init; }

    /// <summary>
    /// Second address, same shape as MailingAddress.
    /// </summary>
    public AddressJson? OtherAddress { get; init; }
}
