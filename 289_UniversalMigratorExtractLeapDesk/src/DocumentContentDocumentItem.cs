/*
 * A document placed in a matter's folder tree, carrying the document beside the matter and folder
 * path from its base item.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal record DocumentContentDocumentItem : DocumentContentItem
{

    public required Document Document { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display adds the name and type joined by a dot: name "Letter" and type
        // "docx" show as "Letter.docx".
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Document.Name + "." + Document.Type);
    }
}
