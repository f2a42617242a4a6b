namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

using System.Xml.Serialization;

/// <summary>Represents the element <c>CriticalDate</c> in the schema.</summary>
/// <remarks>
/// Namespace: <c></c>
/// <para>Element type: <c>SubscribeMatterResultsCriticalDate</c></para>
/// <para>Original element name: <c>CriticalDate</c></para>
/// </remarks>
[XmlRoot(ElementName = "CriticalDate")]
public record CriticalDate : DisplayRecord
{
          /// <summary>Represents the element <c>CriticalDateId</c></summary>
    [XmlElement(ElementName = "CriticalDateId")]
    public string CriticalDateId { get; init; }

          /// <summary>Represents the element <c>Name</c></summary>
    [XmlElement(ElementName = "Name")]
    public string Name { get; init; }

          /// <summary>Represents the element <c>DisplayName</c></summary>
    [XmlElement(ElementName = "DisplayName")]
    public string DisplayName { get; init; }

          /// <summary>Represents the element <c>Value_FieldId</c></summary>
    [XmlElement(ElementName = "Value_FieldId")]
    public string ValueFieldId { get; init; }

          /// <summary>Represents the element <c>Confirmed_FieldId</c></summary>
    [XmlElement(ElementName = "Confirmed_FieldId")]
    public string ConfirmedFieldId { get; init; }

          /// <summary>Represents the element <c>IsConfirmable</c></summary>
    [XmlElement(ElementName = "IsConfirmable")]
    public string IsConfirmable { get; init; }

          /// <summary>Represents the element <c>Status</c></summary>
    [XmlElement(ElementName = "Status")]
    public string Status { get; init; }

          /// <summary>Represents the element <c>ConfirmStatus</c></summary>
    [XmlElement(ElementName = "ConfirmStatus")]
    public string ConfirmStatus { get; init; }

          /// <summary>Represents the element <c>CompPercent</c></summary>
    [XmlElement(ElementName = "CompPercent")]
    public string CompPercent { get; init; }

          /// <summary>Represents the element <c>Order</c></summary>
    [XmlElement(ElementName = "Order")]
    public string Order { get; init; }

          /// <summary>Represents the element <c>JSName</c></summary>
    [XmlElement(ElementName = "JSName")]
    public string JSName { get; init; }

          /// <summary>Represents the element <c>Value</c></summary>
    [XmlElement(ElementName = "Value")]
    public string Value { get; init; }

          /// <summary>Represents the element <c>Confirmed</c></summary>
    [XmlElement(ElementName = "Confirmed")]
    public string Confirmed { get; init; }
}
