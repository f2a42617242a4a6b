/*
 * Keeps one package version on disk as a folder holding the downloaded content file and a
 * serialized config file. Exists requires the folder and both files. SetContent checks id and
 * version, then transfers the content into place. The config is serialized last, into a temporary
 * file that is then transferred to its path with the same replace options.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;
using UpdateFramework.Data;

namespace UpdateFramework.Acquire;

public class SilentVersionCache : VersionCache
{
	public SilentVersionCache(string ProductId, Version Version, string RootPath, string ConfigPath, string ContentPath)
		: base(ProductId, Version, RootPath, ConfigPath, ContentPath)
	{
	}

	public override void Delete()
	{
		// Deletes the version folder recursively, and does nothing if it is already gone.
		if (Directory.Exists(this.RootPath))
			Directory.Delete(this.RootPath, true);
	}

	public override bool Exists()
	{
		return Directory.Exists(this.RootPath) && File.Exists(this.ConfigPath) &&
		       File.Exists(this.ContentPath);
	}

	public override void SetContent(PackageJson Config, TemporaryFile Content)
	{
		// These checks keep one release's files from being stored in the folder of another package
		// or version.
		if (Config.Id != this.PackageId)
			throw new InvalidPackageIdException();
		if (Config.Release.Version != this.Version)
			throw new InvalidVersionIdException();
		var options = TransferOptions.CreateParentDirectories | TransferOptions.ReplaceExisting
		              | TransferOptions.OverwriteAttributes;
		File2.Transfer(Content.FullPath, this.ContentPath, options);
		using (var temp = TemporaryFile.Create())
		{
			var ConfigContent = ConfiguredJsonSerializers.Configuration.Serialize(Config);
			File.WriteAllText(temp.FullPath, ConfigContent);
			File2.Transfer(temp.FullPath, this.ConfigPath, options);
		}
	}
}
