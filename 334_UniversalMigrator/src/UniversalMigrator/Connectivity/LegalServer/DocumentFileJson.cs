/*
 * Immutable record holding a document file's metadata as read from JSON. Every property is
 * init-only, and absent values stay null, except the two bool flags, which default to false.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LegalServer;

public record DocumentFileJson : UuidBase<long> {
  public string? Name { get; init; }

  public string? Title { get; init; }

  public string? Description { get; init; }

  public string? Mime_Type { get; init; }

  public bool Virus_Free { get; init; }

  public DateTimeOffset? Date_Create { get; init; }

  public string? Download_Url { get; init; }

  public long? Disk_File_Size { get; init; }

  public LookupValueJson? Storage_Backend { get; init; }

  public LookupValueJson? Type { get; init; }

  /// <summary>
  /// A null array means the list was absent, which is distinct from an empty one.
  /// </summary>
  public ImmutableArray<LookupValueJson>? Programs { get; init; }

  public string? Folder { get; init; }

  public string? Hyperlink { get; init; }

  public bool Shared_With_Sj_Client { get; init; }

  public ModuleJson? Module { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
