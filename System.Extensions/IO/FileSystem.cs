namespace System.IO;

public static partial class FileSystem
{
	/// <summary>
	/// The characters besides the control characters that Windows rejects in a file name.
	/// </summary>
	private const string InvalidFileNameChars = "\"*/:<>?\\|";

	/// <summary>
	/// Replaces each character that a Windows file name may not hold with '_', e.g. "a/b:c" gives
	/// "a_b_c"; null gives "".
	/// </summary>
	public static string SafeFileName(this string? This)
	{
		var Ret = (This ?? "").ToCharArray();
		for (var Index = 0; Index < Ret.Length; Index++)
		{
			if (char.IsControl(Ret[Index]) || InvalidFileNameChars.Contains(Ret[Index]))
			{
				Ret[Index] = '_';
			}
		}
		return new string(Ret);
	}

	/// <summary>
	/// Each name of a path made safe as a file name (see <see cref="SafeFileName"/>), e.g. the
	/// folders of a document.
	/// </summary>
	public static List<string> SafeFilePath(this IEnumerable<string?> This) => [.. This.Select(x => x.SafeFileName())];
}
