/*
 * Defines the records for repeated XML elements. Documents wraps a list of Document, each Document
 * refers to an Attachments record, and Attachments wraps a list of Attachment entries that each
 * carry a Name and a GUID.
 */
#pragma warning disable 1591
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Attachment")]
    public record Attachment : DisplayRecord {
        
        private readonly string name;
        
        private readonly string guid;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Name")]
        public string Name {
            get {
                return this.name;
            }
            init {
                this.name = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="GUID")]
        public string GUID {
            get {
                return this.guid;
            }
            init {
                this.guid = value;
            }
        }
        
        /// <summary>
        /// Keeps the base output and then adds GUID to the Id section and Name to the Data section;
        /// the other records here use the inherited display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder).Id.Add(GUID).Data.Add(Name);
        }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName="Attachments")]
    public record Attachments : DisplayRecord {
        
        private readonly System.Collections.Generic.List<Attachment> attachment;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Attachment")]
        public System.Collections.Generic.List<Attachment> Attachment {
            get {
                return attachment;
            }
            init {
                attachment = value;
            }
        }
    }
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Documents")]
    public record Documents : DisplayRecord {
        
        /// <summary>
        /// Record equality compares this list by reference, so two Documents with equal contents
        /// held in different list instances are not equal.
        /// </summary>
        private readonly System.Collections.Generic.List<Document> document;

        [System.Xml.Serialization.XmlElementAttribute(ElementName="Document")]
        public System.Collections.Generic.List<Document> Document {
            get {
                return document;
            }
            init {
                document = value;
            }
        }
    }
}

#pragma warning restore 1591
