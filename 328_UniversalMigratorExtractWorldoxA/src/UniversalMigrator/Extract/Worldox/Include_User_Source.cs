/*
 * Declares one empty record type deriving from Include_FullPath with no members.
 */
#nullable enable

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox;

public record Include_User_Source
  : Include_FullPath;
