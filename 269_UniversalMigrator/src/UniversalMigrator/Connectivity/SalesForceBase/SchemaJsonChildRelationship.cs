/*
 * Immutable record for one child relationship, holding child object, linking field, relationship
 * name and two delete flags.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record SchemaJsonChildRelationship : JsonRecord
{
    public bool CascadeDelete
    {
        get;
        init;
    }

    public string ChildSObject
    {
        get;
        init;
    }

    public string Field
    {
        get;
        init;
    }

    public string RelationshipName
    {
        get;
        init;
    }

    /// <summary>
    /// The attribute maps the JSON key restrictedDelete onto this differently spelled property.
    /// </summary>
    [JsonPropertyName("restrictedDelete")]
    public bool RestrictedDetete
    {
        get;
        init;
    }
}
