namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Extracts frames from the contents of a folder.
/// </summary>
public record PathExtractor : DisplayRecord
{
    /// <summary>
    /// The actions are run in this order, and each one can see changes made by earlier ones.
    /// </summary>
    private readonly ImmutableArray<ExtractorAction> dq = ImmutableArray<ExtractorAction>.Empty;
    /// <summary>
    /// Both traversal flags default to true, so folders and files are visited unless turned off.
    /// </summary>
    private readonly bool dr = true;
    private readonly bool ds = true;

    /// <summary>
    /// The actions to be invoked during extraction.
    /// </summary>
    public ImmutableArray<ExtractorAction> Actions { get => dq; init => dq = value; }
    
    /// <summary>
    /// Whether to traverse folders in the source folder.
    /// </summary>
    public bool Traverse_Folders { get => dr; init => dr = value; }
    
    /// <summary>
    /// Whether to traverse files in the source folder.
    /// </summary>
    public bool Traverse_Files { get => ds; init => ds = value; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddCount(Actions, nameof(Actions))
        .Postfix.AddFlag(Traverse_Folders, nameof(Traverse_Folders))
        .Postfix.AddFlag(Traverse_Files, nameof(Traverse_Files));
}
