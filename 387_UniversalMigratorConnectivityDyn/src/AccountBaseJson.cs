using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>Represents a parsed JSON object of an account response.</summary>
public record AccountBaseJson() : AuditBaseJson()
{
    /// <summary>Gets a unique identifier for the entity instance.</summary>
    [JsonPropertyName("accountid")]
    public override string? Id { get; init; }
    
    /// <summary>Gets the name of the account.</summary>
    public string? Name { get; init; }
    
    /// <summary>Gets a number that identifies the account, such as an account number or code, for use in both the Microsoft Dynamics 365 web application and the Microsoft Outlook client.</summary>
    public string? AccountNumber { get; init; }
    
    /// <summary>Gets the primary email address for the account.</summary>
    public string? EmailAddress1 { get; init; }
    
    /// <summary>Gets an alternate email address for the account.</summary>
    public string? EmailAddress2 { get; init; }
    
    /// <summary>Gets an alternate email address for the account.</summary>
    public string? EmailAddress3 { get; init; }
    
    /// <summary>Gets the main phone number associated with the account.</summary>
    public string? Telephone1 { get; init; }
    
    /// <summary>Gets a second phone number associated with the account.</summary>
    public string? Telephone2 { get; init; }
    
    /// <summary>Gets an alternate phone number for the account.</summary>
    public string? Telephone3 { get; init; }
    
    /// <summary>Gets the fax number associated with the account.</summary>
    public string? Fax { get; init; }
    
    /// <summary>Gets the URL for the account's FTP site to enable users to access data and share documents.</summary>
    public string? FtpSiteUrl { get; init; }
    
    /// <summary>Gets the URL for the account's website.</summary>
    public string? WebSiteUrl { get; init; }
    
    /// <summary>Gets information about the account.</summary>
    public string? Description { get; init; }
    
    /// <summary>Gets the Twitter ID for the account.</summary>
    public string? PrimaryTwitterId { get; init; }
    
    /// <summary>Gets the unique identifier for address 1.</summary>
    public string? Address1_AddressId { get; init; }
    
    /// <summary>Gets the name to enter for the first billing address, such as Corporate Headquarters.</summary>
    public string? Address1_Name { get; init; }
    
    /// <summary>Gets the first line of the first billing address.</summary>
    public string? Address1_Line1 { get; init; }
    
    /// <summary>Gets the second line of the first billing address.</summary>
    public string? Address1_Line2 { get; init; }
    
    /// <summary>Gets the third line of the first billing address.</summary>
    public string? Address1_Line3 { get; init; }
    
    /// <summary>Gets the post office box number of the first billing address.</summary>
    public string? Address1_PostOfficeBox { get; init; }
    
    /// <summary>Gets the city for the account's first billing address.</summary>
    public string? Address1_City { get; init; }
    
    /// <summary>Gets the county for the account's first billing address.</summary>
    public string? Address1_County { get; init; }
    
    /// <summary>Gets the state or province for the account's first billing address.</summary>
    public string? Address1_StateOrProvince { get; init; }
    
    /// <summary>Gets the ZIP Code or postal code for the account's first billing address.</summary>
    public string? Address1_PostalCode { get; init; }
    
    /// <summary>Gets the country or region for the account's first billing address.</summary>
    public string? Address1_Country { get; init; }
    
    /// <summary>Gets the main phone number associated with the first billing address.</summary>
    public string? Address1_Telephone1 { get; init; }
    
    /// <summary>Gets the second phone number associated with the first billing address.</summary>
    public string? Address1_Telephone2 { get; init; }
    
    /// <summary>Gets the third phone number associated with the first billing address.</summary>
    public string? Address1_Telephone3 { get; init; }
    
    /// <summary>Gets the fax number associated with the first billing address.</summary>
    public string? Address1_Fax { get; init; }
    
    /// <summary>Gets the unique identifier for address 2.</summary>
    public string? Address2_AddressId { get; init; }
    
    /// <summary>Gets the name to enter for the second address, such as Corporate Headquarters.</summary>
    public string? Address2_Name { get; init; }
    
    /// <summary>Gets the first line of the second address.</summary>
    public string? Address2_Line1 { get; init; }
    
    /// <summary>Gets the second line of the second address.</summary>
    public string? Address2_Line2 { get; init; }
    
    /// <summary>Gets the third line of the second address.</summary>
    public string? Address2_Line3 { get; init; }
    
    /// <summary>Gets the post office box number of the second address.</summary>
    public string? Address2_PostOfficeBox { get; init; }
    
    /// <summary>Gets the city for the account's second address.</summary>
    public string? Address2_City { get; init; }
    
    /// <summary>Gets the county for the account's second address.</summary>
    public string? Address2_County { get; init; }
    
    /// <summary>Gets the state or province for the account's second address.</summary>
    public string? Address2_StateOrProvince { get; init; }
    
    /// <summary>Gets the ZIP Code or postal code for the account's second address.</summary>
    public string? Address2_PostalCode { get; init; }
    
    /// <summary>Gets the country or region for the account's second address.</summary>
    public string? Address2_Country { get; init; }
    
    /// <summary>Gets the main phone number associated with the second address.</summary>
    public string? Address2_Telephone1 { get; init; }
    
    /// <summary>Gets the second phone number associated with the second address.</summary>
    public string? Address2_Telephone2 { get; init; }
    
    /// <summary>Gets the third phone number associated with the second address.</summary>
    public string? Address2_Telephone3 { get; init; }
    
    /// <summary>Gets the fax number associated with the second address.</summary>
    public string? Address2_Fax { get; init; }
    
    /// <summary>Gets the unique identifier of the primary contact for the account.</summary>
    [JsonPropertyName("_primarycontactid_value")]
    public string? PrimaryContact_Id { get; init; }
    
    /// <summary>Gets the type of entity that the primary contact field references.</summary>
    [JsonPropertyName("_primarycontactid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? PrimaryContact_Type { get; init; }
    
    /// <include file="../Shared/ReferenceXmlDoc.xml" path="Members/Member[@name='GetDebuggerDisplayBuilder']/*" />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
