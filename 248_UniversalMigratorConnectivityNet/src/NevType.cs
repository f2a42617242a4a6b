/*
 * Item-kind enum with explicit values 0 to 11, where Unknown is 0 and the default.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum NevType
    {
        /// <summary>
        /// Because every value is explicit, reordering these members leaves their numbers
        /// unchanged.
        /// </summary>
        Unknown = 0,
        Document = 1,
        Folder = 2,
        SavedSearch = 3,
        CollaborationSpace = 4,
        ShareSpace = 5,
        Task = 6,
        Workspace = 7,
        Filter = 8,
        PatternBuilder_Ndar = 9,
        PatternBuilder_Ndab = 10,
        Discussion = 11,
        // The agents' name for a collaboration space.
        CollabSpace = CollaborationSpace,
    }
}
