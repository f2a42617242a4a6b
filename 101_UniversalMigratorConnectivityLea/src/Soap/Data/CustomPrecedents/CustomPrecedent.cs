/*
 * Models a custom precedent as XML data: the PrecedentBase members plus a Version record, the
 * precedent's DocumentVersions and a DocumentType string, each mapped to a child element of the
 * same name. The fields are readonly with init accessors, so values are fixed once the object is
 * built.
 */
using System.Xml.Serialization;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CustomPrecedents;

[XmlRoot(ElementName = "CustomPrecedent")]
public record CustomPrecedent : PrecedentBase
{
    /// <summary>
    /// Version binds to the CustomPrecedents.Version record in this namespace, not System.Version.
    /// </summary>
    private readonly Version                                         version;
    /// <summary>
    /// Fully qualified so the Precedent type is used; a bare DocumentVersions here would resolve to
    /// the Soap.Data.DocumentVersions namespace.
    /// </summary>
    private readonly UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent.DocumentVersions documentVersions;
    private readonly string documentType;
    /// <summary>Gets or initializes the version.</summary>
    [XmlElement("Version")]
    public Version Version
    {
        get => this.version;
        init => this.version = value;
    }

    /// <summary>Gets or initializes the document versions.</summary>
    [XmlElement(ElementName = "DocumentVersions")]
    public UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent.DocumentVersions DocumentVersions
    {
        get => this.documentVersions;
        init => this.documentVersions = value;
    }

    /// <summary>Gets or initializes the type of the document.</summary>
    [XmlElement(ElementName = "DocumentType")]
    public string DocumentType
    {
        get => this.documentType;
        init => this.documentType = value;
    }
}
