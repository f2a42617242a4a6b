/*
 * Maps a Comment XML element's Created, UserId, RecordId and Content child elements to string
 * properties, keeping all of them as raw text.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Comment")]
public record Comment : DisplayRecord {

    /// <summary>
    /// Extends the base debugger display by adding RecordId as the identifier and Content as the
    /// data, after whatever the base contributes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(RecordId)
            .Data.Add(Content);    
    
    [XmlElement(ElementName = "Created")]
    public string? Created { get; init; }
    
    [XmlElement(ElementName = "UserId")]
    public string? UserId { get; init; }
    
    [XmlElement(ElementName = "RecordId")]
    public string? RecordId { get; init; }

    [XmlElement(ElementName = "Content")]
    public string? Content { get; init; }
    
}
