/*
 * Declares the data shapes for a contact and its link to a contact type, plus an endpoint for
 * querying contact types. The attributes record holds optional name, company, note and tax id
 * fields and three parallel address blocks, and the relationships record carries a contact type
 * reference. The endpoint declares no members of its own, so its behaviour comes from its base
 * class.
 */
using System.Text.Json;


namespace UniversalMigrator.Connectivity.CasePeer
{
    /// <summary>
    /// Every property is a nullable string with an init-only setter, so a missing value stays null
    /// and the fields are fixed once the record is built.
    /// </summary>
    public record ContactJsonAttributes : JsonRecord
    {
        /// <summary>
        /// The Physical, Records and Billing groups repeat the same twelve fields under a different
        /// prefix.
        /// </summary>
        public string? Company { get; init; }
        public string? FirstName { get; init; }
        public string? LastName { get; init; }
        public string? Physical_Payee { get; init; }
        public string? Physical_Location_Name { get; init; }
        public string? Physical_Street1 { get; init; }
        public string? Physical_Street2 { get; init; }
        public string? Physical_City { get; init; }
        public string? Physical_State { get; init; }
        public string? Physical_ZipCode { get; init; }
        public string? Physical_Phone { get; init; }
        public string? Physical_Phone_Ext { get; init; }
        public string? Physical_Cell { get; init; }
        public string? Physical_Fax { get; init; }
        public string? Physical_Website { get; init; }
        public string? Physical_Email { get; init; }
        public string? Records_Payee { get; init; }
        public string? Records_Location_Name { get; init; }
        public string? Records_Street1 { get; init; }
        public string? Records_Street2 { get; init; }
        public string? Records_City { get; init; }
        public string? Records_State { get; init; }
        public string? Records_ZipCode { get; init; }
        public string? Records_Phone { get; init; }
        public string? Records_Phone_Ext { get; init; }
        public string? Records_Cell { get; init; }
        public string? Records_Fax { get; init; }
        public string? Records_Website { get; init; }
        public string? Records_Email { get; init; }
        public string? Billing_Payee { get; init; }
        public string? Billing_Location_Name { get; init; }
        public string? Billing_Street1 { get; init; }
        public string? Billing_Street2 { get; init; }
        public string? Billing_City { get; init; }
        public string? Billing_State { get; init; }
        public string? Billing_ZipCode { get; init; }
        public string? Billing_Phone { get; init; }
        public string? Billing_Phone_Ext { get; init; }
        public string? Billing_Cell { get; init; }
        public string? Billing_Fax { get; init; }
        public string? Billing_Website { get; init; }
        public string? Billing_Email { get; init; }
        public string? ContactNote { get; init; }
        public string? Tax_Id { get; init; }
        /// <summary>
        /// Extends the base debugger text by adding first and last name as data and Company as a
        /// postfix, so contacts can be told apart in the debugger.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[] { FirstName, LastName })
            .Postfix.AddExpression(Company);
    }

    public record ContactJsonRelationships : JsonRecord
    {
        /// <summary>
        /// The string id type here matches the key type that ContactTypeEndpoint uses.
        /// </summary>
        public ItemIdReferenceJson<string>? Contact_Type { get; init; }
    }

    /// <summary>
    /// Gets all of its behaviour from its base, typed to ContactTypeJson items with string keys.
    /// </summary>
    public class ContactTypeEndpoint : QueryEndpoint<ContactTypeJson, string>
    {
    }
}
