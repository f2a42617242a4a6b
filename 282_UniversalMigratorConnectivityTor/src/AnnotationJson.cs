/*
 * Maps an annotation record's JSON onto AnnotationBaseJson. It adds the note's subject and text,
 * plus the id and table name of the record the note is attached to, and both of those are read
 * from the same OData lookup.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public record AnnotationJson : UniversalMigrator.Connectivity.DynamicsBase.AnnotationBaseJson
{
    protected override System.Type EqualityContract => typeof(AnnotationJson);

    [System.Text.Json.Serialization.JsonPropertyName("subject")]
    public string? Subject { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("notetext")]
    public string? NoteText { get; init; }

    /// <summary>
    /// The record the note is about, and its table's item name (e.g. "contact").
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("_objectid_value")]
    public string? Regarding_Id { get; init; }

    /// <summary>
    /// Read from the lookuplogicalname annotation that the service places beside the
    /// _objectid_value lookup, so it pairs with Regarding_Id to say which table that id belongs to.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("_objectid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Regarding_Type { get; init; }

    /// <summary>
    /// Builds "AnnotationJson { members }" and adds the space before the brace only when
    /// PrintMembers wrote something, so with nothing written the result is "AnnotationJson { }".
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new();
        stringBuilder.Append("AnnotationJson");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            stringBuilder.Append(' ');
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(AnnotationJson? other) => ReferenceEquals(this, other) || base.Equals(other);

    protected AnnotationJson(AnnotationJson original) : base(original) { }

    public AnnotationJson() { }
}
