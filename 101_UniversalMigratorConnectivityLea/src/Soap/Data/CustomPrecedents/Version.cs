using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CustomPrecedents;

/// <summary>
/// Version details for a record; compared by value, so two instances match only when every element
/// below matches.
/// </summary>
[XmlRoot(ElementName = "Version")]
public record Version : DisplayRecord
{
    /// <summary>
    /// Only typed field; XmlSerializer throws if BaseVersion is not a valid int, and an absent
    /// element leaves it 0.
    /// </summary>
    private readonly int    baseVersion;
    private readonly string recordId;
    private readonly string userId;
    private readonly string firmId;
    private readonly string staffId;
    /// <summary>
    /// Kept as raw text, so no date parsing or time zone conversion happens here; comparison is
    /// ordinal string equality.
    /// </summary>
    private readonly string lastUpdate;
    /// <summary>
    /// Raw status text; no set of allowed values is enforced.
    /// </summary>
    private readonly string status;
    /// <summary>
    /// Held as string, so casing or brace differences make two otherwise identical GUIDs unequal.
    /// </summary>
    private readonly string instanceGuid;
    /// <summary>
    /// Distinct from UserId: identifies who last changed the record, not who owns it.
    /// </summary>
    private readonly string modifiedUserId;
    private readonly string modifiedStaffId;

    /// <summary>Gets or initializes the base version.</summary>
    [XmlElement(ElementName = "BaseVersion")]
    public int BaseVersion
    {
        get => this.baseVersion;
        init => this.baseVersion = value;
    }

    /// <summary>Gets or initializes the record ID.</summary>
    [XmlElement(ElementName = "RecordId")]
    public string RecordId
    {
        get => this.recordId;
        init => this.recordId = value;
    }

    /// <summary>Gets or initializes the user ID.</summary>
    [XmlElement(ElementName = "UserId")]
    public string UserId
    {
        get => this.userId;
        init => this.userId = value;
    }

    /// <summary>Gets or initializes the firm ID.</summary>
    [XmlElement(ElementName = "FirmId")]
    public string FirmId
    {
        get => this.firmId;
        init => this.firmId = value;
    }

    /// <summary>Gets or initializes the staff ID.</summary>
    [XmlElement(ElementName = "StaffId")]
    public string StaffId
    {
        get => this.staffId;
        init => this.staffId = value;
    }

    /// <summary>Gets or initializes the last update.</summary>
    [XmlElement(ElementName = "LastUpdate")]
    public string LastUpdate
    {
        get => this.lastUpdate;
        init => this.lastUpdate = value;
    }

    /// <summary>Gets or initializes the status.</summary>
    [XmlElement(ElementName = "Status")]
    public string Status
    {
        get => this.status;
        init => this.status = value;
    }

    /// <summary>Gets or initializes the instance unique identifier.</summary>
    [XmlElement(ElementName = "InstanceGuid")]
    public string InstanceGuid
    {
        get => this.instanceGuid;
        init => this.instanceGuid = value;
    }

    /// <summary>Gets or initializes the modified user ID.</summary>
    [XmlElement(ElementName = "ModifiedUserId")]
    public string ModifiedUserId
    {
        get => this.modifiedUserId;
        init => this.modifiedUserId = value;
    }

    /// <summary>Gets or initializes the modified staff ID.</summary>
    [XmlElement(ElementName = "ModifiedStaffId")]
    public string ModifiedStaffId
    {
        get => this.modifiedStaffId;
        init => this.modifiedStaffId = value;
    }
}
