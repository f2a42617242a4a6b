/*
 * Holds four optional string elements that name the client and the other-side parties for a
 * substitution, and lists all four in the debugger display.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;

[XmlRoot(ElementName = "Substitution")]
public record Substitution : DisplayRecord
{
    [XmlElement(ElementName = "Client")]
    public string Client { get; init; }

    [XmlElement(ElementName = "OtherSide")]
    public string OtherSide { get; init; }

    [XmlElement(ElementName = "OtherSideSolicitor")]
    public string OtherSideSolicitor { get; init; }

    [XmlElement(ElementName = "OtherSideInsurer")]
    public string OtherSideInsurer { get; init; }

    /// <summary>
    /// The Data entries follow the chained calls in order: Client, OtherSide, OtherSideSolicitor,
    /// then OtherSideInsurer. Null strings are still passed to the builder.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Client)
            .Data.AddExpression(OtherSide)
            .Data.AddExpression(OtherSideSolicitor)
            .Data.AddExpression(OtherSideInsurer);
}
