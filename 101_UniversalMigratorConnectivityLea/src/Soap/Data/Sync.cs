/*
 * Reads a Sync element whose Type attribute maps onto a SyncDataType member; a value that matches
 * no member makes deserialization fail.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using System;

[XmlRoot(ElementName = "Sync")]
public record Sync : DisplayRecord
{
    [XmlAttribute(AttributeName = "Type")]
    public SyncDataType Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
}
