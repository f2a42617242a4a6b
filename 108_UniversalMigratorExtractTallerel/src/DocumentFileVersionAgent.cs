/*
 * Holds one version of a document file and the context a document file is handled in, plus a
 * helper that copies a context with an exception as its content.
 */
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal record DocumentFileVersionJsonEasy : DisplayRecord
{
  public required bool IsCurrent { get; init; }

  public required long DocumentFileId { get; init; }

  public required long DisplayOrder { get; init; }

  public required long? Version_Id { get; init; }

  public required DateTime Created_At { get; init; }

  public required long Created_By { get; init; }

  public required object Content { get; init; }
}

internal record DocumentFileContext : DisplayRecord
{
  /// <summary>
  /// The folder path of where a file is located.
  /// </summary>
  /// <value>
  /// The folder path.
  /// </value>
  public required System.Collections.Immutable.ImmutableArray<string> FolderPath { get; init; }

  /// <summary>
  /// The object path.
  /// </summary>
  public required System.Collections.Immutable.ImmutableArray<object> ObjectPath { get; init; }

  /// <summary>
  /// Typed as object so WithError can store an Exception here in place of the usual content.
  /// </summary>
  public required object Content { get; init; }

  public required object Parent { get; init; }

  public required ProjectJson Matter { get; init; }

  public required string File_Name { get; init; }

  public required string File_Extension { get; init; }
}

internal static class DocumentFileContextExtensions
{
  /// <summary>
  /// Returns null when Error is null, so a non-null result means there was an error to record; the
  /// with expression builds a copy and leaves This unchanged.
  /// </summary>
  public static DocumentFileContext? WithError(this DocumentFileContext This, Exception? Error)
  {
    DocumentFileContext? result = null;
    if (Error != null)
    {
      result = This with { Content = Error };
    }
    return result;
  }
}
