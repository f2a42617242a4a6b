/*
 * Maps a Persons element to a list of full Person records.
 */
#region

using System.Xml.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Persons")]
public record Persons : DisplayRecord, IEquatable<Persons>
{
    /// <summary>
    /// Person elements repeat directly under Persons, with no wrapping element.
    /// </summary>
    [XmlElement(ElementName = "Person")]
    public List<Person> Person { get; init; }
}
