/*
 * Deserializes a PersonList element whose Person children sit directly under it, with a
 * row-version attribute read as a long.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

[XmlRoot("PersonList")]
public record PersonList : DisplayRecord
{
    /// <summary>
    /// With XmlElement, Person elements are read straight under PersonList, with no extra wrapper
    /// element.
    /// </summary>
    [XmlElement("Person")]
    public List<Person>? Person { get; init; }

    [XmlAttribute("LastRowVersionFromBuild")]
    public long LastRowVersionFromBuild { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Postfix.AddCount(Person);
}
