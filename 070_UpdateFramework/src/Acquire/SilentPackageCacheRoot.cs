/*
 * Filesystem cache root where each package gets a subfolder named by its id. The parameterless
 * constructor places Root in an UpdateFramework folder under local application data. Every request
 * builds a new SilentPackageCache that holds only paths, so nothing is shared or kept between
 * calls.
 */
using System.IO;
using UpdateFramework.Data;

namespace UpdateFramework.Acquire;

public class SilentPackageCacheRoot : PackageCacheRoot
{
	public string Root { get; }

	public SilentPackageCacheRoot(string Root)
	{
		this.Root = Root;
	}

	public SilentPackageCacheRoot()
	{
		var Root = System.IO.SpecialDirectories.Local.LocalApplicationData.GetPath("UpdateFramework");
		this.Root = Root;
	}

	public override SilentPackageCache GetPackageCache(PackageJson Package)
	{
		return this.GetPackageCache(Package.Id);
	}

	public override SilentPackageCache GetPackageCache(string PackageId)
	{
		return new SilentPackageCache(Path.Combine(this.Root, PackageId), PackageId);
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Root);
	}
}
