/*
 * Holds the code that MissingContactOrUserException exposes as DefaultCode and passes on.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingContactOrUser_Code => @"Pvticonthaudswninaelaphasyikt<KesKhokGipklumKhokOnSkan";
}
