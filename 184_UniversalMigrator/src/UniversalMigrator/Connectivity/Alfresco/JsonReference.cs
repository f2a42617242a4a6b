using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The JSON reference record - holds the reference json data.
/// </summary>
/// <typeparam name="T">
/// Generic type parameter.
/// </typeparam>
/// <seealso cref="JsonBase" />
/// <seealso cref="IEquatable{T}" />
public record JsonReference<T> : JsonBase
{
}
