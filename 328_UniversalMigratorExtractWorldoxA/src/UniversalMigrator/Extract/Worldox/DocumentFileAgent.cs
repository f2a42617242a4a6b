/*
 * Declares five empty record types, four picklist sources and one document file source, each
 * deriving from Include_FullPath without adding members or overriding anything.
 */
#nullable enable

using CsvHelper;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox;

public record Include_CustomDefinition4_PicklistSource
  : Include_FullPath;

public record Include_CustomDefinition5_PicklistSource
  : Include_FullPath;

public record Include_CustomDefinition6_PicklistSource
  : Include_FullPath;

public record Include_CustomDefinition7_PicklistSource
  : Include_FullPath;

public record Include_DocumentFile_Source
  : Include_FullPath;
