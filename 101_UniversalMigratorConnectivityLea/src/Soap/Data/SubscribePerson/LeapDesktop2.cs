/*
 * Defines XML-bound record types for LeapDesktop SOAP subscription payloads: a person Sync
 * envelope, plus matter-side Version, Table, DefinableTable, DefinableTables and File records.
 * XmlSerializer maps each property to the named element, attribute or text node, and elements that
 * are absent leave their properties null. Every record derives from DisplayRecord. Table,
 * DefinableTable and File extend the base debugger display by chaining onto the builder that the
 * base override returns.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson {
    /// <summary>
    /// Holds a Person element, a Type attribute and any loose text in the Sync element, which
    /// XmlText collects into Text.
    /// </summary>
    [XmlRoot(ElementName = "Sync")]
    public record Sync : DisplayRecord {
        [XmlElement(ElementName = "Person")]
        public Person? Person { get; init; }
        [XmlAttribute(AttributeName = "Type")]
        public string? Type { get; init; }
        [XmlText]
        public string? Text { get; init; }
    }
}

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter {
    /// <summary>
    /// Inside this namespace, the name Version means this record rather than System.Version. Every
    /// field, LastUpdate included, stays as the raw string from the XML and is never parsed.
    /// </summary>
    [XmlRoot(ElementName = "Version")]
    public record Version : DisplayRecord {
        [XmlElement(ElementName = "BaseVersion")]
        public string? BaseVersion { get; init; }
        [XmlElement(ElementName = "RecordId")]
        public string? RecordId { get; init; }
        [XmlElement(ElementName = "UserId")]
        public string? UserId { get; init; }
        [XmlElement(ElementName = "FirmId")]
        public string? FirmId { get; init; }
        [XmlElement(ElementName = "LastUpdate")]
        public string? LastUpdate { get; init; }
        [XmlElement(ElementName = "Status")]
        public string? Status { get; init; }
        [XmlElement(ElementName = "InstanceGuid")]
        public string? InstanceGuid { get; init; }
        [XmlElement(ElementName = "ModifiedUserId")]
        public string? ModifiedUserId { get; init; }
        [XmlElement(ElementName = "ModifiedStaffId")]
        public string? ModifiedStaffId { get; init; }
    }
    /// <summary>
    /// Fields reuses SharedFields from SharedXml, so its element layout is shared with the other
    /// payloads that use that type.
    /// </summary>
    [XmlRoot(ElementName = "Table")]
    public record Table : DisplayRecord {
        [XmlElement(ElementName = "Title")]
        public string? Title { get; init; }
        [XmlElement(ElementName = "LayoutId")]
        public string? LayoutId { get; init; }
        [XmlElement(ElementName = "TableId")]
        public string? TableId { get; init; }
        [XmlElement(ElementName = "Description")]
        public string? Description { get; init; }
        [XmlElement(ElementName = "Fields")]
        public SharedFields? Fields { get; init; }
        [XmlElement(ElementName = "RecordId")]
        public string? RecordId { get; init; }
        /// <summary>
        /// Calls the base first so its entries come before this table's TableId and Title.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder).Id.Add(value: this.TableId).Data.Add(value: this.Title);
        }
    }
    [XmlRoot(ElementName = "DefinableTable")]
    public record DefinableTable : DisplayRecord {
        [XmlElement(ElementName = "DefinableTableId")]
        public string? DefinableTableId { get; init; }
        [XmlElement(ElementName = "Order")]
        public string? Order { get; init; }
        [XmlElement(ElementName = "Default")]
        public string? Default { get; init; }
        [XmlElement(ElementName = "DisplaySequence")]
        public string? DisplaySequence { get; init; }
        [XmlElement(ElementName = "Description")]
        public string? Description { get; init; }
        [XmlElement(ElementName = "Fields")]
        public SharedFields? Fields { get; init; }
        [XmlElement(ElementName = "RecordId")]
        public string? RecordId { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder).Id.Add(value: this.DefinableTableId).Data.Add(value: this.Description);
        }
    }
    /// <summary>
    /// Because the attribute is XmlElement and not XmlArray, repeated DefinableTable children sit
    /// directly under DefinableTables and are not inside a wrapper element.
    /// </summary>
    [XmlRoot(ElementName = "DefinableTables")]
    public record DefinableTables : DisplayRecord {
        [XmlElement(ElementName = "DefinableTable")]
        public List<DefinableTable>? DefinableTable { get; init; }
    }
    /// <summary>
    /// Inside this namespace, File resolves to this record and not to System.IO.File, so code here
    /// must qualify the System.IO type to use it.
    /// </summary>
    [XmlRoot(ElementName = "File")]
    public record File : DisplayRecord {
        [XmlElement(ElementName = "Number")]
        public string? Number { get; init; }
        [XmlElement(ElementName = "OtherRefs")]
        public string? OtherRefs { get; init; }
        [XmlElement(ElementName = "Location")]
        public string? Location { get; init; }
        [XmlElement(ElementName = "Sequence")]
        public string? Sequence { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            // The cast passes Number, OtherRefs and Sequence to Add as a single sequence. Location
            // is left out of the display.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(value: (IEnumerable<string?>)new [] { this.Number, this.OtherRefs, this.Sequence });
        }
    }
}
