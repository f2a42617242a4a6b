namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

using System.Xml.Serialization;

/// <summary>Represents the element <c>Financial</c> in the schema.</summary>
/// <remarks>
/// Namespace: <c></c>
/// <para>Element type: <c>SubscribeMatterResultsFinancial</c></para>
/// <para>Original element name: <c>Financial</c></para>
/// </remarks>
[XmlRoot(ElementName = "Financial")]
public record Financial : DisplayRecord
{
          /// <summary>Represents the element <c>EstimateWarning</c></summary>
    [XmlElement(ElementName = "EstimateWarning")]
    public string EstimateWarning { get; init; }

          /// <summary>Represents the element <c>CostsEstimate</c></summary>
    [XmlElement(ElementName = "CostsEstimate")]
    public string CostsEstimate { get; init; }

          /// <summary>Represents the element <c>MinimumTrustRetainerBalance</c></summary>
    [XmlElement(ElementName = "MinimumTrustRetainerBalance")]
    public string MinimumTrustRetainerBalance { get; init; }

          /// <summary>Represents the element <c>CostsEstimateGST</c></summary>
    [XmlElement(ElementName = "CostsEstimateGST")]
    public string CostsEstimateGST { get; init; }

          /// <summary>Represents the element <c>DisbursementsEstimate</c></summary>
    [XmlElement(ElementName = "DisbursementsEstimate")]
    public string DisbursementsEstimate { get; init; }

          /// <summary>Represents the element <c>DisbursementsEstimateGST</c></summary>
    [XmlElement(ElementName = "DisbursementsEstimateGST")]
    public string DisbursementsEstimateGST { get; init; }

          /// <summary>Represents the element <c>CostAgreement</c></summary>
    [XmlElement(ElementName = "CostAgreement")]
    public CostAgreement CostAgreement { get; init; }

          /// <summary>Represents the element <c>EstimateWarningAction</c></summary>
    [XmlElement(ElementName = "EstimateWarningAction")]
    public object EstimateWarningAction { get; init; }

          /// <summary>Represents the element <c>DefaultTrustAccountGuid</c></summary>
    [XmlElement(ElementName = "DefaultTrustAccountGuid")]
    public string DefaultTrustAccountGuid { get; init; }
}
