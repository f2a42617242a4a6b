/*
 * Maps a numeric item-type code to DocumentItemType: 1 gives Folder, 2 gives File, and any other
 * value, such as 0 or -1, gives Unknown.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal static class DocumentItemTypes
{
  public static DocumentItemType Parse(Int64 Input)
  {
    return Input switch
    {
      1 => DocumentItemType.Folder,
      2 => DocumentItemType.File,
      _ => DocumentItemType.Unknown,
    };
  }
}
