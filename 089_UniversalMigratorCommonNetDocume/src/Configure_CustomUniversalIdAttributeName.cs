/*
 * Its own Include_Value<string> record type keeps this setting distinct.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.NetDocuments;

public record Configure_CustomUniversalIdAttributeName : Include_Value<string> { }
