/*
 * Builds a note request body as an ExpandoObject. It links the note to a contact and a matter
 * through AddIdProperty and sends the other fields through AddProperty.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;
public class NoteRequest
    : RequestBase
{
    /// <summary>
    /// Detail_Text_Type alone is lowercased through LowerStringValue and passes ignoreNull, while
    /// Type is sent as given.
    /// </summary>
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddIdProperty(Contact_Id, "contact")
            .AddIdProperty(Matter_Id, "matter")
            .AddProperty(Type, "type")
            .AddProperty(Date, "date")
            .AddProperty(Subject, "subject")
            .AddProperty(Detail, "detail")
            .AddProperty(Detail_Text_Type, "detail_text_type", LowerStringValue, ignoreNull: true);
    public Optional<long?> Contact_Id { get; set; } = new();
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<DateTimeOffset?> Date { get; set; } = new();
    public Optional<string?> Detail { get; set; } = new();
    public Optional<TextFormat?> Detail_Text_Type { get; set; } = new();
    public Optional<string?> Subject { get; set; } = new();
    public Optional<NoteJsonType?> Type { get; set; } = new();
}
