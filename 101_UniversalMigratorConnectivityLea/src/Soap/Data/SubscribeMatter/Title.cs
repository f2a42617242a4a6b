namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

using System.Xml.Serialization;

/// <summary>Represents the element <c>Title</c> in the schema.</summary>
/// <remarks>
/// Namespace: <c></c>
/// <para>Element type: <c>SubscribeMatterResultsTitle</c></para>
/// <para>Original element name: <c>Title</c></para>
/// </remarks>
[XmlRoot(ElementName = "Title")]
public record Title : DisplayRecord
{
          /// <summary>Represents the element <c>Client</c></summary>
    [XmlElement(ElementName = "Client")]
    public string Client { get; init; }

          /// <summary>Represents the element <c>Other</c></summary>
    [XmlElement(ElementName = "Other")]
    public string Other { get; init; }

          /// <summary>Represents the element <c>ClientDefault</c></summary>
    [XmlElement(ElementName = "ClientDefault")]
    public string ClientDefault { get; init; }

          /// <summary>Represents the element <c>ClientPrefix</c></summary>
    [XmlElement(ElementName = "ClientPrefix")]
    public string ClientPrefix { get; init; }

          /// <summary>Represents the element <c>ClientSuffix</c></summary>
    [XmlElement(ElementName = "ClientSuffix")]
    public string ClientSuffix { get; init; }

          /// <summary>Represents the element <c>OtherDefault</c></summary>
    [XmlElement(ElementName = "OtherDefault")]
    public string OtherDefault { get; init; }

          /// <summary>Represents the element <c>OtherPrefix</c></summary>
    [XmlElement(ElementName = "OtherPrefix")]
    public string OtherPrefix { get; init; }

          /// <summary>Represents the element <c>OtherSuffix</c></summary>
    [XmlElement(ElementName = "OtherSuffix")]
    public string OtherSuffix { get; init; }
}
