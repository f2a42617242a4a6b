/*
 * Folder or matter classification. Unknown is 0, the default for unset values.
 */
namespace CYNOVIA.Clio.Http.Data
{
    public enum FolderOrMatterType
    {
        Unknown = 0,

        Folder,
        
        Matter,
    }
}
