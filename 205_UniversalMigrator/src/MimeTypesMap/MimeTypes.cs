// The project's own MIME type helper in the namespace that its callers import; the MimeTypesMap
// package (namespace HeyRed.Mime) does the look-up.
namespace MimeTypesMap;

internal static class MimeTypes
{
	/// <summary>
	/// The file extension (without a dot) of a MIME type; null for a blank type, the package's "bin"
	/// for a type it does not know.
	/// </summary>
	public static string? TryGetExtension(string? MimeType)
		=> MimeType.IsBlank() ? null : HeyRed.Mime.MimeTypesMap.GetExtension(MimeType);
}
