#region

using System.Xml.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
///     Contains information about the referrer card to be used for any fee allocations to a set share
///     scheme/referral fee/case marketing contact if supported by the practice management system.
///     @CardGUID
///     @PersonGUID
/// </summary>
[XmlRoot(ElementName = "ReferrerCard")]
public record ReferrerCard : DisplayRecord, IEquatable<ReferrerCard>
{
    /// <summary>
    ///     @CardGUID
    /// </summary>
    [XmlElement(ElementName = "CardGUID")]
    public string CardGUID { get; init; }

    /// <summary>
    ///     @PersonGUID
    /// </summary>
    [XmlElement(ElementName = "PersonGUID")]
    public string PersonGUID { get; init; }
}
