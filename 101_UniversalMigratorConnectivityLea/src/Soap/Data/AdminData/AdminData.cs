using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData
{
    /// <summary>
    /// This element mixes three kinds of content: Commentary children, an attribute and bare text.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Commentaries")]
    public record Commentaries : DisplayRecord
    {
        
        /// <summary>
        /// A named XmlElement on a list makes each item a sibling &lt;Commentary&gt; directly under
        /// Commentaries, with no wrapper element around the list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Commentary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData.Commentary> Commentary { get; init; }
        
        /// <summary>
        /// Read from a Version attribute on the Commentaries element itself, not from a child
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version { get; init; }
        
        /// <summary>
        /// XmlText collects only the character data directly inside Commentaries, not the text
        /// inside its Commentary children.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text { get; init; }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Container")]
    public record Container : DisplayRecord
    {
        
        /// <summary>
        /// The explicit name is needed because the XML element Container_PrecedentId has an
        /// underscore that the property name lacks.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Container_PrecedentId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object ContainerPrecedentId { get; init; }
        
        /// <summary>
        /// Typed as object, so the element's content is not bound to a fixed schema type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Version", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Version { get; init; }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Field")]
    public record Field : DisplayRecord
    {
        
        /// <summary>
        /// With no name given, each element takes its property's name, for example &lt;FieldId&gt;
        /// or &lt;TableId&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FieldId { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TableId { get; init; }
        
        /// <summary>
        /// Format and Value are object-typed, so their content is kept without conversion to a
        /// known type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Format { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Value { get; init; }
        
        /// <summary>
        /// Order stays a string, so any ordering by it compares text, not numbers.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Order { get; init; }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Fields")]
    public record Fields : DisplayRecord
    {
        
        [System.Xml.Serialization.XmlElementAttribute("Field", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData.Field> Field { get; init; }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="DocumentVersion")]
    public record DocumentVersion : DisplayRecord
    {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DocumentVersionId { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DefaultTable { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TemplateId { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type { get; init; }
        
        /// <summary>
        /// Date is kept as raw text, and no date parsing happens during serialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Date { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Reason { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute("OpenAction", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object OpenAction { get; init; }
        
        [System.Xml.Serialization.XmlElementAttribute("CreatedBy", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object CreatedBy { get; init; }
        
        /// <summary>
        /// Maps a &lt;Fields&gt; wrapper element, whose repeated &lt;Field&gt; children fill the
        /// list in Fields.Field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData.Fields Fields { get; init; }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="DocumentVersions")]
    public record DocumentVersions : DisplayRecord
    {
        
        /// <summary>
        /// This id is a separate element, and nothing here checks that it matches any
        /// DocumentVersionId in the list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LatestDocumentVersionId { get; init; }
        
        /// <summary>
        /// Each DocumentVersion appears as a repeated sibling element with no extra wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocumentVersion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData.DocumentVersion> DocumentVersion { get; init; }
    }
}

#pragma warning restore 1591
