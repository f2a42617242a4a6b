/*
 * Maps a PersonLabels XML element that holds up to twenty fixed slots, Label1 through Label20.
 * Each slot is deserialized into its own PersonLabel property rather than into a list. Element
 * names are matched exactly, so XmlSerializer skips a Label21 child or any other unlisted element
 * instead of failing. A missing slot stays null, which keeps gaps such as Label3 being present
 * while Label2 is absent.
 */
using Serialization = System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

/// <summary>
/// The XmlRoot name applies only when PersonLabels is the document root. When it is nested as a
/// property, the parent's element name is used instead.
/// </summary>
[Serialization.XmlRoot(ElementName = nameof(PersonLabels))]
public record PersonLabels : DisplayRecord
{
    /// <summary>
    /// Each slot's element name matches its property name. Renaming a property needs the string
    /// left as it is, or the XML no longer binds to it.
    /// </summary>
    [Serialization.XmlElement(ElementName = "Label1")]
    public PersonLabel? Label1 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label2")]
    public PersonLabel? Label2 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label3")]
    public PersonLabel? Label3 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label4")]
    public PersonLabel? Label4 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label5")]
    public PersonLabel? Label5 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label6")]
    public PersonLabel? Label6 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label7")]
    public PersonLabel? Label7 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label8")]
    public PersonLabel? Label8 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label9")]
    public PersonLabel? Label9 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label10")]
    public PersonLabel? Label10 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label11")]
    public PersonLabel? Label11 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label12")]
    public PersonLabel? Label12 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label13")]
    public PersonLabel? Label13 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label14")]
    public PersonLabel? Label14 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label15")]
    public PersonLabel? Label15 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label16")]
    public PersonLabel? Label16 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label17")]
    public PersonLabel? Label17 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label18")]
    public PersonLabel? Label18 { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Label19")]
    public PersonLabel? Label19 { get; init => field = value; }
    /// <summary>
    /// Label20 is the last slot, and an element with a higher number has no property to bind to.
    /// </summary>
    [Serialization.XmlElement(ElementName = "Label20")]
    public PersonLabel? Label20 { get; init => field = value; }
}
