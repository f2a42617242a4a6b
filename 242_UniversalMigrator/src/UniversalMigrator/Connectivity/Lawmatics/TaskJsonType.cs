/*
 * Task priority levels and assignee kinds; each enum defaults to Unknown.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public enum TaskJsonPriority
    {
        Unknown,
        Low,
        Medium,
        High,
    }
    public enum TaskJsonAssigneeType
    {
        Unknown,
        Contact,
    }
}
