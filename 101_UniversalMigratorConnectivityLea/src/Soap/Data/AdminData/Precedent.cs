/*
 * Describes one Precedent XML element for XmlSerializer by binding its child elements and two
 * attributes to the init-only properties of a record. Containers holds these records as its
 * repeated Precedent entries. Most fields, including flags and timestamps, are kept as raw
 * strings, so values pass through here without parsing or validation. Elements with no fixed shape
 * are typed object, and Container and DocumentVersions bind to nested types.
 */
using System;
using System.Text.Json;
using System.Xml;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData
{
    [XmlRootAttribute("Precedent")]
    public record Precedent : DisplayRecord, IDeleteCode
    {
        [System.Xml.Serialization.XmlElementAttribute("PrecedentId")]
        public string PrecedentId { get; init; }

        /// <summary>
        /// The XML element is named Class while the property is named record. Renaming the property
        /// keeps the mapping, but changing the attribute text breaks binding.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Class")]
        public object record { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("DeleteCode")]
        public string DeleteCode { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("DeleteDescription")]
        public string DeleteDescription { get; init; }

        /// <summary>
        /// Underscored element names reach PascalCase properties only through these attribute
        /// strings, so the attribute text must match the XML exactly.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Parent_PrecedentId")]
        public string ParentPrecedentId { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("PrecedentProfileId")]
        public string PrecedentProfileId { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("Shortcut_PrecedentId")]
        public string ShortcutPrecedentId { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("CommentaryId")]
        public string CommentaryId { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("BookmarkName")]
        public string BookmarkName { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("BookmarkSnippet")]
        public string BookmarkSnippet { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public string Name { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("Code")]
        public string Code { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("FormNumber")]
        public string FormNumber { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("DocumentType")]
        public string DocumentType { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("MatterType_MatterTypeId")]
        public string MatterTypeMatterTypeId { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("URL")]
        public string URL { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("TransferType")]
        public string TransferType { get; init; }

        /// <summary>
        /// Locked, OpenInDesktop and Hide are strings, so any text in them deserializes without
        /// error, and callers must interpret it themselves.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Locked")]
        public string Locked { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("OpenInDesktop")]
        public string OpenInDesktop { get; init; }

        /// <summary>
        /// Created stays as unparsed text, and no date format is enforced here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Created")]
        public string Created { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("Hide")]
        public string Hide { get; init; }

        /// <summary>
        /// Typed object, so the serializer does not bind this element to a fixed type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ImageName")]
        public object ImageName { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("WordApp")]
        public object WordApp { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("PdfApp")]
        public object PdfApp { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("Container")]
        public Container Container { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("DocumentVersions")]
        public DocumentVersions DocumentVersions { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("Notification")]
        public object Notification { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("Type")]
        public string Type { get; init; }

        /// <summary>
        /// Id and Version come from attributes on the Precedent element itself, not from child
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public string Id { get; init; }

        [System.Xml.Serialization.XmlAttributeAttribute("Version")]
        public string Version { get; init; }
    }
}
