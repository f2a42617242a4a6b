// The project's own MIME type helper in the namespace that its callers import; the MimeTypesMap
// package (namespace HeyRed.Mime) does the look-up.
namespace MimeTypesMap;

public static class MimeTypes
{
	/// <summary>
	/// The file extension (without a dot) of a MIME type, as the package gives it: "bin" for a type it
	/// does not know.
	/// </summary>
	public static string GetExtension(string MimeType)
		=> HeyRed.Mime.MimeTypesMap.GetExtension(MimeType);

	/// <summary>
	/// As <see cref="GetExtension"/>, but null for a blank type.
	/// </summary>
	public static string? TryGetExtension(string? MimeType)
		=> MimeType.IsBlank() ? null : GetExtension(MimeType);
}
