/*
 * Builds the body for a communication. Each field is an Optional, and GetNextContent puts them
 * into an ExpandoObject under snake_case JSON names. Senders, receivers and external properties
 * are request objects themselves, so they are first converted to lists of ExpandoObject and then
 * added like the other fields.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CommunicationRequest : RequestBase
{
    /// <summary>
    /// This is added through AddIdProperty under "matter", not as a plain value.
    /// </summary>
    public Optional<long?> Matter_Id { get; set; } = new();

    public Optional<CommunicationType?> Type { get; set; } = new();

    public Optional<string> Subject { get; set; } = new();

    public Optional<string> Body { get; set; } = new();

    public Optional<string> Body_Html { get; set; } = new();

    public Optional<DateTimeOffset?> Received_At { get; set; } = new();

    public Optional<List<ContactOrUserRequest>> Senders { get; set; } = new();

    public Optional<List<ContactOrUserRequest>> Receivers { get; set; } = new();

    /// <summary>
    /// This holds any ExternalPropertyRequest subtype, so add, update and delete entries can be
    /// mixed in one list.
    /// </summary>
    public Optional<List<ExternalPropertyRequest>> External_Properties { get; set; } = new();

    protected override object GetNextContent()
    {
        Optional<List<ExpandoObject>> senders = Senders.Convert<ContactOrUserRequest>();
        Optional<List<ExpandoObject>> receivers = Receivers.Convert<ContactOrUserRequest>();
        Optional<List<ExpandoObject>> externalProps = External_Properties.Convert<ExternalPropertyRequest>();
        return new ExpandoObject()
            .AddIdProperty(Matter_Id, "matter")
            .AddProperty(Type, "type")
            .AddProperty(Subject, "subject")
            .AddProperty(Body, "body")
            .AddProperty(Body_Html, "body_html")
            .AddProperty(Received_At, "received_at")
            .AddProperty(senders, "senders")
            .AddProperty(receivers, "receivers")
            .AddProperty(externalProps, "external_properties");
    }
}
