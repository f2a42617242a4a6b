/*
 * Chooses whether the update check runs at all, and if so, in the background or the foreground.
 */
namespace UpdateFramework.Data;

public enum UpdateMode
{
	/// <summary>No update check at all</summary>
	None,

	/// <summary>Background update check</summary>
	Background,

	/// <summary>Foreground update check and if an update is available then update the product.</summary>
	Foreground
}
