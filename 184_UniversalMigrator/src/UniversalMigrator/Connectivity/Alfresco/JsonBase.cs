using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The JSON base record - holds the base json data.
/// </summary>
/// <seealso cref="JsonRecord{TypeOfValue}" />
/// <seealso cref="IEquatable{T}" />
public record JsonBase : JsonRecord<string>
{
}
