/*
 * An immutable record pairing an actual type name with a custom type name, with deconstruction and
 * a debugger display.
 */
using System;
using UniversalMigrator;

namespace UniversalMigrator.Extract.MFiles;

internal record GetCustomTypeResult : DisplayRecord, IEquatable<GetCustomTypeResult>
{
    public required string ActualType { get; init; }
        
    public required string CustomType { get; init; }

    /// <summary>
    /// The debugger text shows ActualType, and appends CustomType as a postfix only when the two
    /// strings differ.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(ActualType).If(ActualType != CustomType, x => x.Postfix.Add(CustomType));

    /// <summary>
    /// This allows var (actual, custom) = result in declaration order.
    /// </summary>
    public void Deconstruct(out string ActualType, out string CustomType)
    {
        ActualType = this.ActualType;
        CustomType = this.CustomType;
    }
}
