// ReSharper disable ClassNeverInstantiated.Global

namespace UniversalMigrator.Inject.Folder;

public abstract record PathTrimmer : DisplayRecord
{
	private readonly EllipsizePosition
		ellipsize;

	/// <summary>
	/// <inheritdoc cref="EllipsizePosition"/>
	/// </summary>
	public EllipsizePosition Ellipsize
	{
		get => ellipsize;
		init => ellipsize = value;
	}


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder: Builder)
			.Postfix
			.AddExpression(value: Ellipsize, $"{nameof(Ellipsize)} : {nameof(System)}.{nameof(EllipsizePosition)} = {Ellipsize}");

	/// <summary>
	/// Middle is the ellipsis position for every trimmer unless an initializer sets Ellipsize.
	/// </summary>
	protected PathTrimmer()
	{
		ellipsize = EllipsizePosition.Middle;
	}
}

public abstract record FolderPathTrimmerBase : PathTrimmer
{
	private readonly int maxFolderLength;

	/// <summary>
	/// Maximum length of a path segment to include. Includes names of
	/// folders, ignoring their paths. This is useful for migrations to
	/// a system that only supports 255 characters per path part (
	/// Amazon S3, Unix, Windows).
	/// </summary>
	public int MaxFolderLength
	{
		get => maxFolderLength;
		init => maxFolderLength = value;
	}

	/// <summary>
	/// Adds the limit to the data section of the debugger display, while the ellipsis position goes
	/// to the postfix section set by the base record.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder: Builder)
			.Data
			.AddExpression(value: MaxFolderLength, "Max Folder Length");

	/// <summary>
	/// int.MaxValue means no folder name is ever shortened until a caller sets a smaller limit; a
	/// limit of 255, for example, keeps each folder name within 255 characters.
	/// </summary>
	protected FolderPathTrimmerBase() => maxFolderLength = int.MaxValue;
}

public abstract record FilePathTrimmerBase : PathTrimmer
{
	private readonly int maxLength;

	/// <summary>
	/// Maximum length of a file name (not including folder path) to include.
	/// This is useful for migrations to a system that only supports 255
	/// characters per path part ( Amazon S3, Unix, Windows).
	/// </summary>
	public int MaxLength
	{
		get => maxLength;
		init => maxLength = value;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder: Builder)
			.Data
			.AddExpression(value: MaxLength, "Max Length");

	/// <summary>
	/// As with folders, the file name limit starts at int.MaxValue, so nothing is trimmed until a
	/// limit is set.
	/// </summary>
	protected FilePathTrimmerBase() => maxLength = int.MaxValue;
}

/// <summary>
/// <inheritdoc cref="FolderPathTrimmerBase"/>
/// </summary>
public record ContactPathTrimmer () : FolderPathTrimmerBase;

/// <summary>
/// <inheritdoc cref="FolderPathTrimmerBase"/>
/// </summary>
public record MatterPathTrimmer () : FolderPathTrimmerBase;

/// <summary>
/// <inheritdoc cref="FolderPathTrimmerBase"/>
/// </summary>
public record FolderPathTrimmer () : FolderPathTrimmerBase;

/// <summary>
/// <inheritdoc cref="FilePathTrimmerBase"/>
/// </summary>
public record DocumentPathTrimmer () : FilePathTrimmerBase;
