/*
 * Holds the settings and caches an Email agent draws on: switches for document files, the latest
 * file versions and the email content root path, plus a preference cache and a by-email cache of
 * related matters.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal partial class DocumentEmailAgent
       : Agent<Email, Include_Any>
{
  public required Include_DocumentFile Include_DocumentFile { protected get; init; }

  public required Include_DocumentFileVersion_Latest
    Include_DocumentFileVersion_Latest { protected get; init; }

  public required Include_EmailContent_RootPath Include_EmailContent_RootPath
    { protected get; init; }

  public required PreferenceCache Preferences { protected get; init; }

  public required EmailRelatedMatterCache_ByEmail RelatedMatters
    { protected get; init; }
}
