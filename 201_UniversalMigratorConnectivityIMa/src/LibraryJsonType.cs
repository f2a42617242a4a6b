/*
 * Library kinds, worksite or linksite; Unknown is the zero default.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public enum LibraryJsonType
{

    Unknown,

    [PropertyName("WORKSITE")]
    WorkSite,

    [PropertyName("LINKSITE")]
    LinkSite

}
