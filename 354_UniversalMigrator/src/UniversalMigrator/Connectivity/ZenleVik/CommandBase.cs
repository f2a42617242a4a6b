namespace UniversalMigrator.Connectivity.ZenleVik;

using System;
using System.Dynamic;
using UniversalMigrator.Connectivity;

/// <summary>Abstract base command class defining optional content hook for ZenleVik v1 write requests.</summary>
public abstract record CommandBase : DisplayRecord, ICustomContent<ExpandoObject>
{
    /// <summary>
    /// Explicit interface implementation routes the untyped contract to the protected virtual, so
    /// each derived command's override chain builds the body; callers outside the hierarchy only
    /// reach it through the interface.
    /// </summary>
    Object ICustomContent<ExpandoObject>.GetNextContent() => GetNextContent();

    /// <summary>Override in a derived command to contribute custom fields appended to the serialized request body.</summary>
    /// <returns>Additional content for the command body, or an empty expando when none applies.</returns>
    protected virtual ExpandoObject GetNextContent() => new ExpandoObject();
}
