/*
 * Describes one practice area to create, by name and an optional template id, and is the element
 * type of the newPracticeAreas list in PracticeAreaCreateRequestJson.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Context;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// An auto-generated JSON container for the following schema:
/// PracticeAreaCreateRedordaTroemJson
/// </summary>
public record PracticeAreaCreateRedordaTroemJson : JsonRecord
{
    [JsonPropertyName(@"practiceAreaName"), JsonPropertyOrder(0)]
    public string PracticeAreaName
    {
        get;
        init;
    } = string.Empty;
    /// <summary>
    /// Left null when no templateId key is present.
    /// </summary>
    [JsonPropertyName(@"templateId"), JsonPropertyOrder(1)]
    public long? TemplateId
    {
        get;
        init;
    }
    /// <summary>
    /// The name goes in the data slot, and the template id is added as a postfix only when
    /// TemplateId has a value, so a null id adds nothing.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
        Data.Add(value: PracticeAreaName).
        If(TemplateId.HasValue, Then => Then.Postfix.AddExpression(value: TemplateId));
    public PracticeAreaCreateRedordaTroemJson() : base() { }
}
