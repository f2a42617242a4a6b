/*
 * Declares two empty record types that derive from Include_FullPath and add no members of their
 * own.
 */
#nullable enable

using CsvHelper;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox;

public record Include_CustomDefinition3_PicklistSource
  : Include_FullPath;

public record Include_DocumentCategory2_Source
  : Include_FullPath;
