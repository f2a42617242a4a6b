#region

using System.Xml.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
///     Allows staff initials to be allocated to private time
///     @CreditStaff
///     @ResponsibleStaff
///     @ActingStaff
///     @AssistingStaff
///     @Initials
/// </summary>
[XmlRoot(ElementName = "Staff")]
public record Staff : DisplayRecord, IEquatable<Staff>
{
    /// <summary>
    ///     Person Reference (Credit Reference)
    /// </summary>
    [XmlElement(ElementName = "Credit")]
    public PersonReference Credit { get; init; }

    /// <summary>
    ///     Person Reference (Responsible Reference)
    /// </summary>
    [XmlElement(ElementName = "Responsible")]
    public PersonReference Responsible { get; init; }

    /// <summary>
    ///     Person Reference (Acting Reference)
    /// </summary>
    [XmlElement(ElementName = "Acting")]
    public PersonReference Acting { get; init; }

    /// <summary>
    ///     Person Reference (Assisting Reference)
    /// </summary>
    [XmlElement(ElementName = "Assisting")]
    public PersonReference Assisting { get; init; }

    /// <summary>
    ///     @Initials
    /// </summary>
    [XmlElement(ElementName = "Initials")]
    public string Initials { get; init; }
}
