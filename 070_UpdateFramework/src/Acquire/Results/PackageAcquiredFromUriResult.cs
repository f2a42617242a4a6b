/*
 * Success result for a package freshly downloaded into the version cache, recording the mirror
 * entry it came from. The debugger display shows that entry instead of the cache, because base
 * isn't called.
 */
using UpdateFramework.Data;

namespace UpdateFramework.Acquire.Results;

public record PackageAcquiredFromUriResult : PackageAcquiredResult
{
	public ContentJson Uri { get; init; }

	public PackageAcquiredFromUriResult(UpdateFramework.Data.PackageJson Package, VersionCache Cache,
	                                    ContentJson Uri) : base(Package, Cache)
	{
		this.Uri = Uri;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return Builder.Add(this.Uri);
	}
}
