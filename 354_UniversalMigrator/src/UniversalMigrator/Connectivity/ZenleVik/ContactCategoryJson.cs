namespace UniversalMigrator.Connectivity.ZenleVik;

using System;

/// <summary>JSON body of a ZenleVik v1 contact category record.</summary>
public record ContactCategoryJson : JsonBase<long>
{
    /// <summary>Contact category name.</summary>
    public String? Name { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
