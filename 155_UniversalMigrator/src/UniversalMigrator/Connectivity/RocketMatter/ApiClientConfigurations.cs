/*
 * Offers three shared presets that set ConcurrentHttpRequests to 1, 8 and 16; each is created
 * once, on first use of the class, and then reused.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public static class ApiClientConfigurations
{
	public static ApiClientConfiguration Minimum
	{
		get;
	} = new()
	{
		ConcurrentHttpRequests = 1,
	};

	public static ApiClientConfiguration Default
	{
		get;
	} = new()
	{
		ConcurrentHttpRequests = 8,
	};

	public static ApiClientConfiguration Maximum
	{
		get;
	} = new()
	{
		ConcurrentHttpRequests = 16,
	};
}
