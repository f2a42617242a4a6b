using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

/// <summary>
/// XML record for one document as returned over SOAP; as a record it compares by value, so two
/// documents are equal only when every field below is equal, including nested versions and
/// modifications.
/// </summary>
[XmlRoot(ElementName = "Document")]
public record Document : DisplayRecord, IDeleteCode
{
    /// <summary>
    /// Fields are readonly with init accessors; XmlSerializer still sets init properties during
    /// deserialization, while other code can only set them in an object initializer.
    /// </summary>
    private readonly Version version;
    private readonly string documentId;
    private readonly string name;
    private readonly string deleteCode;
    private readonly string type;
    private readonly string matterId;
    private readonly string staffInitials;
    private readonly string created;
    /// <summary>
    /// Held as object because the element's content type is not fixed here; XmlSerializer fills an
    /// object member from whatever the element holds, so equality on it depends on that runtime
    /// value.
    /// </summary>
    private readonly object transferMode;
    private readonly object number;
    /// <summary>
    /// Kept as text rather than bool, so any value the service sends round-trips without a parse
    /// failure.
    /// </summary>
    private readonly string locked;
    private readonly string source;
    private readonly object precedentPrecedentId;
    private readonly object precedentCustomPrecedentId;
    private readonly object defaultTable;
    /// <summary>
    /// Text as received; no numeric or boolean parsing is done here.
    /// </summary>
    private readonly string calculate;
    private readonly object toFrom;
    /// <summary>
    /// Null when the DocumentVersions element is absent from the XML.
    /// </summary>
    private readonly DocumentVersions documentVersions;
    private readonly Modifications modifications;

    /// <summary>Initializes a new instance of the <see cref="Document" /> class.</summary>
    public Document() { }

    /// <summary>Gets or initializes the version.</summary>
    [XmlElement(ElementName = "Version")]
    public Version Version
    {
        // Version resolves within this namespace or its usings, not to System.Version, which
        // XmlSerializer could not fill from these child elements.
        get => this.version;
        init => this.version = value;
    }

    /// <summary>Gets or initializes the document ID.</summary>
    [XmlElement(ElementName = "DocumentId")]
    public string DocumentId
    {
        get => this.documentId;
        init => this.documentId = value;
    }

    /// <summary>Gets or initializes the name.</summary>
    [XmlElement(ElementName = "Name")]
    public string Name
    {
        get => this.name;
        init => this.name = value;
    }

    /// <summary>Gets or initializes the delete code.</summary>
    [XmlElement(ElementName = "DeleteCode")]
    public string DeleteCode
    {
        get => this.deleteCode;
        init => this.deleteCode = value;
    }

    /// <summary>Gets or initializes the type.</summary>
    [XmlElement(ElementName = "Type")]
    public string Type
    {
        get => this.type;
        init => this.type = value;
    }

    /// <summary>Gets or initializes the matter ID.</summary>
    [XmlElement(ElementName = "MatterId")]
    public string MatterId
    {
        get => this.matterId;
        init => this.matterId = value;
    }

    /// <summary>Gets or initializes the staff initials.</summary>
    /// <value>The staff initials.</value>
    [XmlElement(ElementName = "StaffInitials")]
    public string StaffInitials
    {
        get => this.staffInitials;
        init => this.staffInitials = value;
    }

    /// <summary>Gets or initializes the created.</summary>
    [XmlElement(ElementName = "Created")]
    public string Created
    {
        get => this.created;
        init => this.created = value;
    }

    /// <summary>Gets or initializes the transfer mode.</summary>
    [XmlElement(ElementName = "TransferMode")]
    public object TransferMode
    {
        get => this.transferMode;
        init => this.transferMode = value;
    }

    /// <summary>Gets or initializes the number.</summary>
    [XmlElement(ElementName = "Number")]
    public object Number
    {
        get => this.number;
        init => this.number = value;
    }

    /// <summary>Gets or initializes the locked.</summary>
    [XmlElement(ElementName = "Locked")]
    public string Locked
    {
        get => this.locked;
        init => this.locked = value;
    }

    /// <summary>Gets or initializes the source.</summary>
    [XmlElement(ElementName = "Source")]
    public string Source
    {
        get => this.source;
        init => this.source = value;
    }

    /// <summary>Gets or initializes the precedent_ precedent ID.</summary>
    [XmlElement(ElementName = "Precedent_PrecedentId")]
    public object PrecedentPrecedentId
    {
        get => this.precedentPrecedentId;
        init => this.precedentPrecedentId = value;
    }

    /// <summary>Gets or initializes the precedent_ custom precedent ID.</summary>
    [XmlElement(ElementName = "Precedent_CustomPrecedentId")]
    public object PrecedentCustomPrecedentId
    {
        get => this.precedentCustomPrecedentId;
        init => this.precedentCustomPrecedentId = value;
    }

    /// <summary>Gets or initializes the default table.</summary>
    [XmlElement(ElementName = "DefaultTable")]
    public object DefaultTable
    {
        get => this.defaultTable;
        init => this.defaultTable = value;
    }

    /// <summary>Gets or initializes the calculate.</summary>
    [XmlElement(ElementName = "Calculate")]
    public string Calculate
    {
        get => this.calculate;
        init => this.calculate = value;
    }

    /// <summary>Gets or initializes the to from.</summary>
    [XmlElement(ElementName = "ToFrom")]
    public object ToFrom
    {
        get => this.toFrom;
        init => this.toFrom = value;
    }

    /// <summary>Gets or initializes the docs.</summary>
    [XmlElement(ElementName = "DocumentVersions")]
    public DocumentVersions DocumentVersions
    {
        get => this.documentVersions;
        init => this.documentVersions = value;
    }

    /// <summary>Gets or initializes the updates.</summary>
    [XmlElement(ElementName = "Modifications")]
    public Modifications Modifications
    {
        get => this.modifications;
        init => this.modifications = value;
    }

    /// <summary>Gets the debugger display builder.</summary>
    /// <param name="Builder">The builder.</param>
    /// <returns>DisplayBuilder.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(
            new[] {this.Name, this.Type}.WhereIsNotBlank().JoinDot(1)
        );
}
