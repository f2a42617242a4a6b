using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Json for container that stores either a subfolder or a file
/// </summary>
internal record FolderItemContainerJson : JsonRecord
{
    /// <summary>
    /// Folder that it represents
    /// </summary>
    public FolderJson? Folder { get; init; }

    /// <summary>
    /// Video if it is a file
    /// </summary>
    public VideoJson? Video { get; init; }

    /// <summary>
    /// Returns the folder first, then the video, skipping whichever is null, so it may yield zero,
    /// one or two items.
    /// </summary>
    public IEnumerable<FolderItemJson> GetItems()
        => new FolderItemJson?[]{Folder, Video}.WhereIsNotNull().ToArray();
}
