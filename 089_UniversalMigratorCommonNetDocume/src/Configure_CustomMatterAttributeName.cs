/*
 * Its own Include_Value<string> record type keeps this setting distinct.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments;

public record Configure_CustomMatterAttributeName : Include_Value<string> { }
