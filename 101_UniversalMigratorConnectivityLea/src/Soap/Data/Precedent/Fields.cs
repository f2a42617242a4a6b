/*
 * Maps a Fields XML element for XmlSerializer, collecting each repeated Field child into one list.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRoot(ElementName = "Fields")]
public record Fields : DisplayRecord
{
    [XmlElement(ElementName = "Field")]
    public required List<Field> Field { get; init; }
}
