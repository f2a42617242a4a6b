/*
 * Unknown is 0 and the other members number up implicitly from Workspace 1 to Cabinet 7.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum EnvIdKind
    {
        Unknown = 0,
        /// <summary>
        /// Inserting a member here would shift the values of every member after it.
        /// </summary>
        Workspace,
        Folder,
        CollabSpace,
        PatternBuilder_Builder,
        PatternBuilder_Runner,
        Document,
        Cabinet,
    }
}
