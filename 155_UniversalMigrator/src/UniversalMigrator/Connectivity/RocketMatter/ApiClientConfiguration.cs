/*
 * Holds one init-only setting, ConcurrentHttpRequests, in an immutable record.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record ApiClientConfiguration : global::System.DisplayRecord
{
	public int ConcurrentHttpRequests
	{
		get;
		init;
	}
}
