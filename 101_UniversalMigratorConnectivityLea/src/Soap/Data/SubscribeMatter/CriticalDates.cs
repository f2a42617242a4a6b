namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

using System.Xml.Serialization;

/// <summary>
/// Contains the list of critical dates information in XML format
/// Represents the element <c>CriticalDates</c> in the schema.
/// </summary>
/// <remarks>
/// Namespace: <c></c>
/// <para>Element type: <c>SubscribeMatterResultsCriticalDates</c></para>
/// <para>Original element name: <c>CriticalDates</c></para>
/// </remarks>
[XmlRoot(ElementName = "CriticalDates")]
public record CriticalDates : DisplayRecord
{
          /// <summary>Represents the element <c>CriticalDate</c></summary>
    [XmlElement(ElementName = "CriticalDate")]
    public List<CriticalDate> CriticalDate { get; init; }
}
