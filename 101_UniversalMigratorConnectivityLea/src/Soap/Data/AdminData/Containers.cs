/*
 * Binds a Containers XML document for XmlSerializer: each repeated Precedent child element becomes
 * one list entry, and the Version attribute and any loose text are kept alongside.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Xml;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData
{
    [XmlRootAttribute("Containers")]
    public record Containers : DisplayRecord
    {
        [System.Xml.Serialization.XmlElementAttribute("Precedent")]
        public System.Collections.Generic.List<Precedent> Precedent { get; init; }

        [System.Xml.Serialization.XmlAttributeAttribute("Version")]
        public string Version { get; init; }

        [XmlText]
        public string Text { get; init; }
    }
}
