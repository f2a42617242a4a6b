/*
 * Holds the first GroupResponseQuery result, or default when none arrives.
 */
namespace UniversalMigrator.Extract.LexWorkplace;

public class GroupResponseCache : AsyncValue<GroupContainerJson>.FirstOrDefault<GroupResponseQuery>
{

}
