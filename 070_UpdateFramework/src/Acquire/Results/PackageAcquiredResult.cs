/*
 * Common base for successful acquisitions, carrying the package description and the version cache
 * that holds its files. By default the debugger display shows the cache.
 */
using UpdateFramework.Data;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Acquire.Results;

public abstract record PackageAcquiredResult : SuccessResult
{
	public PackageJson Package { get; init; }
	public VersionCache Cache { get; init; }

	protected PackageAcquiredResult(PackageJson Package, VersionCache Cache)
	{
		this.Package = Package;
		this.Cache = Cache;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return Builder.Add(this.Cache);
	}
}
