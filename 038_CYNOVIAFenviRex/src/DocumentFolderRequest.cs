/*
 * Builds the request body for a document folder from optional name and link fields, each mapped to
 * its wire property name.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

#pragma warning disable CS1591

public class DocumentFolderRequest : RequestBase {
    public Optional<string> Name { get; set; } = new();

    public Optional<long?> Matter_Id { get; set; } = new();

    public Optional<long?> ParentFolder_Id { get; set; } = new();

    public Optional<long?> Participant_Id { get; set; } = new();

    /// <summary>
    /// Matter_Id is sent as "links.action". Only the matter and parent ids are passed through
    /// RequestBase.StringValue with the extra true flag.
    /// </summary>
    protected override object GetNextContent() {
        var request = new ExpandoObject();
        request = request.AddProperty(Name, "name");
        request = request.AddProperty(Matter_Id, "links.action", RequestBase.StringValue<long?>, true);
        request = request.AddProperty(ParentFolder_Id, "links.parentFolder", RequestBase.StringValue<long?>, true);
        request = request.AddProperty(Participant_Id, "links.participant");
        return request;
    }
}
