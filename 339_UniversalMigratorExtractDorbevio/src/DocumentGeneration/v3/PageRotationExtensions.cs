using UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal static class PageRotationExtensions
{
	/// <summary>
	/// The ImageSharp turn for a legacy page rotation (quarter turns clockwise); an unknown value
	/// leaves the page unturned.
	/// </summary>
	public static RotateMode GetImageSharpMode(this PageRotation This) => This switch
	{
		PageRotation.Right_090 => RotateMode.Rotate90,
		PageRotation.Right_180 => RotateMode.Rotate180,
		PageRotation.Right_270 => RotateMode.Rotate270,
		_ => RotateMode.None,
	};
}
