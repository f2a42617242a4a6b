/*
 * Maps one Document XML element onto an immutable record for XmlSerializer. Each child element
 * binds through an XmlElement attribute to an init-only property, and each property is backed by a
 * readonly field. Attachments points to a further record that holds the repeated Attachment
 * elements. Every value except Attachments and Pin stays as the raw string from the XML, so no
 * date, number or flag is parsed here and callers must convert them. Because this is a record,
 * equality compares every backing field, and a with-expression copies fields shallowly, so the
 * copy shares the same Attachments instance.
 */
using System;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

#pragma warning disable 1591

/// <summary>
/// The root name applies only when a Document is serialized on its own; inside Documents, the
/// XmlElement name on Documents.Document sets the element name.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(ElementName="Document")]
public record Document : DisplayRecord, IDeleteCode {
    
    private readonly Attachments attachments;
    
    private readonly string created;
    
    private readonly string staffInitials;
    
    private readonly string modifiedBy;
    
    private readonly string createdByStaffId;
    
    private readonly string baseVersion;
    
    private readonly string documentTypeId;
    
    private readonly object pin;
    
    private readonly string desktopOnly;
    
    private readonly string lastModified;
    
    private readonly string recordId;
    
    private readonly string matterId;
    
    private readonly string deleteCode;
    
    private readonly string name;
    
    private readonly string toFrom;
    
    private readonly string type;
    
    private readonly string transferMode;
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Attachments")]
    public Attachments Attachments {
        get => attachments;
        init => attachments = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Created")]
    public string Created {
        get => created;
        init => created = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="StaffInitials")]
    public string StaffInitials {
        get => staffInitials;
        init => staffInitials = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="ModifiedBy")]
    public string ModifiedBy {
        get => modifiedBy;
        init => modifiedBy = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="CreatedByStaffId")]
    public string CreatedByStaffId {
        get => createdByStaffId;
        init => createdByStaffId = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="BaseVersion")]
    public string BaseVersion {
        get => baseVersion;
        init => baseVersion = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="DocumentTypeId")]
    public string DocumentTypeId {
        get => documentTypeId;
        init => documentTypeId = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Pin")]
    public object Pin {
        get => pin;
        init => pin = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="DesktopOnly")]
    public string DesktopOnly {
        get => desktopOnly;
        init => desktopOnly = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="LastModified")]
    public string LastModified {
        get => lastModified;
        init => lastModified = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="RecordId")]
    public string RecordId {
        get => recordId;
        init => recordId = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="MatterId")]
    public string MatterId {
        get => matterId;
        init => matterId = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="DeleteCode")]
    public string DeleteCode {
        get => deleteCode;
        init => deleteCode = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Name")]
    public string Name {
        get => name;
        init => name = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="ToFrom")]
    public string ToFrom {
        get => toFrom;
        init => toFrom = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Type")]
    public string Type {
        get => type;
        init => type = value;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="TransferMode")]
    public string TransferMode {
        get => transferMode;
        init => transferMode = value;
    }
}

#pragma warning restore 1591
