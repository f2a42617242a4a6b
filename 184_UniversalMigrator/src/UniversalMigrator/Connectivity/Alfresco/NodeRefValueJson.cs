/*
 * Wraps a node reference string in Id; PropertyValues.GetNodeRefValue builds one only from
 * non-blank strings.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Alfresco;

public record NodeRefValueJson : JsonRecord<string>
{
}
