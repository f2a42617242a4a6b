/*
 * Maps a JSON object describing a list content type onto an immutable record, with most properties
 * matched to JSON keys by name and the three odata keys renamed through attributes. Both IHasId
 * interfaces expose StringId as the identifier rather than the Id property. The debugger display
 * adds StringId and Name to the base output.
 */
namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

using System.Text.Json.Serialization;

public record ListContentTypeJson : DisplayRecord, IHasId<string>, IHasId
{
    /// <summary>
    /// The JSON keys contain dots, which C# names can't, so each attribute binds one dotted key to
    /// a property.
    /// </summary>
    [JsonPropertyName("odata.type")]
    public string? odatatype { get; init; }
    [JsonPropertyName("odata.id")]
    public string? odataid { get; init; }
    [JsonPropertyName("odata.editLink")]
    public string? odataeditLink { get; init; }
    public string? ClientFormCustomFormatter { get; init; }
    public string? Description { get; init; }
    public string? DisplayFormClientSideComponentId { get; init; }
    public string? DisplayFormClientSideComponentProperties { get; init; }
    public int DisplayFormTarget { get; init; }
    public string? DisplayFormTemplateName { get; init; }
    public string? DisplayFormUrl { get; init; }
    public string? DocumentTemplate { get; init; }
    public string? DocumentTemplateUrl { get; init; }
    public string? EditFormClientSideComponentId { get; init; }
    public string? EditFormClientSideComponentProperties { get; init; }
    public int EditFormTarget { get; init; }
    public string? EditFormTemplateName { get; init; }
    public string? EditFormUrl { get; init; }
    public string? Group { get; init; }
    public bool Hidden { get; init; }
    /// <summary>
    /// Id is a StringValueJson wrapper, not a plain string, so the IHasId implementations below use
    /// StringId instead.
    /// </summary>
    public StringValueJson? Id { get; init; }
    public string? JSLink { get; init; }
    public string? MobileDisplayFormUrl { get; init; }
    public string? MobileEditFormUrl { get; init; }
    public string? MobileNewFormUrl { get; init; }
    public string? Name { get; init; }
    /// <summary>
    /// Typed as object, so System.Text.Json stores whatever value arrives as a JsonElement.
    /// </summary>
    public object? NewFormClientSideComponentId { get; init; }
    public string? NewFormClientSideComponentProperties { get; init; }
    public int NewFormTarget { get; init; }
    public string? NewFormTemplateName { get; init; }
    public string? NewFormUrl { get; init; }
    public bool ReadOnly { get; init; }
    public string? SchemaXml { get; init; }
    public string? Scope { get; init; }
    public bool Sealed { get; init; }
    public string? StringId { get; init; }

    /// <summary>
    /// Both implementations apply the null-forgiving operator, so a payload without StringId yields
    /// null despite the non-nullable return type.
    /// </summary>
    string IHasId<string>.Id => this.StringId!;
    string IHasId.Id => this.StringId!;

    /// <summary>
    /// Chains onto the base builder, adding StringId as the id part and Name as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(this.StringId!)
        .Data.Add(this.Name!);
}
