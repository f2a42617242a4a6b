// Not in the repository: written from the desktop model (256), which offers these four depths of
// inspection, one radio button each.
namespace UniversalMigrator.Utilities.FileDetector;

/// <summary>
/// How much the inspector finds out about each document file version.
/// </summary>
public enum InspectorType
{
	/// <summary>Whether the content is there, its size and its SHA1 and MD5 signatures.</summary>
	Exhaustive,
	/// <summary>Whether the content is there and its size.</summary>
	Condensed,
	/// <summary>Whether the content is there.</summary>
	Minimal,
	/// <summary>The tree holds no settings of its own for this depth, so it inspects as Exhaustive.</summary>
	Custom,
}
