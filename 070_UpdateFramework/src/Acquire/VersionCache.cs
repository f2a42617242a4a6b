/*
 * Describes one cached package version by id, version and three paths fixed at construction: the
 * folder, its config file and its content file. Subclasses decide how existence, deletion and
 * storing downloaded content are done.
 */
using UpdateFramework.Data;

namespace UpdateFramework.Acquire;

public abstract class VersionCache : DisplayClass
{
	public string PackageId { get; }
	public Version Version { get; }

	public string RootPath { get; }
	public string ConfigPath { get; }
	public string ContentPath { get; }

	protected VersionCache(string PackageId, Version Version, string RootPath,
	                       string ConfigPath, string ContentPath)
	{
		this.PackageId = PackageId;
		this.Version = Version;
		this.RootPath = RootPath;
		this.ConfigPath = ConfigPath;
		this.ContentPath = ContentPath;
	}

	public abstract bool Exists();
	public abstract void Delete();
	public abstract void SetContent(PackageJson Config, TemporaryFile Content);
}
