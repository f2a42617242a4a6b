using System;

namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Marks a JSON property that the service always sends. It is a marker only: the serializer does
/// not enforce it, so the property initialisers still apply when the value is absent.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public sealed class PropertyIsRequiredAttribute : Attribute
{
}
