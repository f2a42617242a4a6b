namespace System.IO;

/// <summary>
/// How <see cref="File2.Transfer"/> copies a file; several names stand for one behaviour.
/// </summary>
[Flags]
public enum TransferOptions
{
	None = 0,

	/// <summary>The destination's folder is created when it is missing.</summary>
	CreateDirectories = 0b1,
	CreateParentDirectories = CreateDirectories,

	/// <summary>An existing destination is overwritten.</summary>
	Overwrite = 0b10,
	Replace = Overwrite,
	ReplaceExisting = Overwrite,

	/// <summary>Without Overwrite, an existing destination is left as it is instead of failing.</summary>
	SkipOverwrite = 0b100,

	/// <summary>With Overwrite, a read-only or hidden destination loses those attributes so it can be overwritten.</summary>
	OverwriteAttributes = 0b1000,
}
