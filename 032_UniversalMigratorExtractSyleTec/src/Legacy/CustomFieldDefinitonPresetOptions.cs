/*
 * Maps the preset options XML. Under XmlSerializer, a List root holds repeated Item elements with
 * no wrapper, and each Item's text becomes one preset item's Subject; for example, two Item
 * elements give two entries.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

[XmlRoot("List")]
public record CustomFieldDefinitonPresetOptions : DisplayRecord
{
    [XmlElement("Item")]
    public List<CustomFieldDefinitonSettingsPresetItem> PresetItems { get; init; }
}

public record CustomFieldDefinitonSettingsPresetItem : DisplayRecord
{
    [XmlText]
    public string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
}
