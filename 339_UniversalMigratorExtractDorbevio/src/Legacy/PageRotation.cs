/*
 * Names page rotations in right turns of 90, 180 and 270 degrees; None is value 0, so it is the
 * default.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

	internal enum PageRotation
	{
		None,
		Right_090,
		Right_180,
		Right_270
	}
