/*
 * Acquires a package into its local version cache, downloading from a content mirror only when no
 * complete cached copy exists yet. Among the mirrors, the first entry whose stream came back
 * non-null is written into the cache. The result then reports whether the package came from that
 * mirror or was already cached. Every failure, including having nothing cached afterwards, comes
 * back as an ExceptionResult instead of being thrown.
 */
using UpdateFramework.Acquire.Results;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Helpers;

namespace UpdateFramework.Acquire;

public class AcquirePackageSilently : AcquirePackage
{
	protected PackageCacheRoot Cache { get; }

	public AcquirePackageSilently(PackageCacheRoot Cache)
	{
		this.Cache = Cache;
	}

	public override async Task<ResultBase> AcquirePackageAsync(AcquirePackageArgs Args)
	{
		ResultBase ret;
		try
		{
			var UpdatePackage = Args.UpdatePackage;
			var PackageCache = Cache.GetPackageCache(UpdatePackage);
			var VersionCache = PackageCache.GetVersionCache(UpdatePackage);
			ContentJson? Uri = null;
			if (!VersionCache.Exists())
			{
				var temporaryFileStreamTasks = await UpdatePackage.ContentMirrors.GetAnyStreamAsync();
				// Null streams are skipped, and FirstOrDefault yields null when every mirror
				// failed, so that case falls through to the second Exists check.
				var SelectedUri =
					temporaryFileStreamTasks.Where(x => x.Value != null)
					                        .Select(x => x.Key)
					                        .FirstOrDefault();
				if (SelectedUri is not null)
				{
					if (temporaryFileStreamTasks.TryGetValue(SelectedUri, out var temporaryFile) &&
					    temporaryFile is not null)
					{
						using (temporaryFile)
						{
							VersionCache.SetContent(UpdatePackage, temporaryFile);
							// Uri is set only after SetContent returns, and it alone picks the
							// from-mirror result type below.
							Uri = SelectedUri;
						}
					}
				}
			}

			// This is checked again after the download attempt, so a failed mirror and an
			// incomplete write both end in UnableToAcquirePackageException.
			if (!VersionCache.Exists())
			{
				throw new UnableToAcquirePackageException();
			}

			if (Uri is not null)
			{
				ret = new PackageAcquiredFromUriResult(UpdatePackage, VersionCache, Uri);
			}
			else
			{
				ret = new PackageAcquiredFromCacheResult(UpdatePackage, VersionCache);
			}
		}
		catch (Exception e)
		{
			ret = new ExceptionResult(e);
		}

		return ret;
	}
}
