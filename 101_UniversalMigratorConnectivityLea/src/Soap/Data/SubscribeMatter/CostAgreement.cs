namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

using System.Xml.Serialization;

/// <summary>Represents the element <c>CostAgreement</c> in the schema.</summary>
/// <remarks>
/// Namespace: <c></c>
/// <para>Element type: <c>SubscribeMatterResultsCostAgreement</c></para>
/// <para>Original element name: <c>CostAgreement</c></para>
/// </remarks>
[XmlRoot(ElementName = "CostAgreement")]
public record CostAgreement : DisplayRecord
{
          /// <summary>Represents the element <c>Required</c></summary>
    [XmlElement(ElementName = "Required")]
    public string Required { get; init; }

          /// <summary>Represents the element <c>Received</c></summary>
    [XmlElement(ElementName = "Received")]
    public string Received { get; init; }
}
