/*
 * Tells whether an update is optional or needed for the program to keep working.
 */
namespace UpdateFramework.Data;

public enum UpdateCheck
{
	/// <summary>
	/// Indicates that the program can work without requiring an update.
	/// </summary>
	Optional,

	/// <summary>
	/// Indicates that the program cannot work without an update
	/// </summary>
	Required,
}
