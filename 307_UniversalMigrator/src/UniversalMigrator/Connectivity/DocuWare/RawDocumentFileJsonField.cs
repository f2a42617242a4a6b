/*
 * Describes one field of a raw document file, keeping its value as an unparsed JSON element beside
 * its kind, label and flags for system, null and read-only.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    internal record RawDocumentFileJsonField
        : JsonRecord
    {
        public bool SystemField { get; init; }
        public string? FieldName { get; init; }
        public string? FieldLabel { get; init; }
        public bool IsNull { get; init; }
        public bool ReadOnly { get; init; }
        public JsonElement? Item { get; init; }
        public RawDocumentFileJsonFieldKind ItemElementName { get; init; }
    }
}
