using System.Collections.Concurrent;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Base of the caches in front of an endpoint: an answer is kept per method and key, so a second
/// call with the same key gets the first answer without asking the service again; a failed call is
/// not kept. Where <see cref="ApiClientCacheOptions"/> names folders, answers that are records are
/// also written there as JSON: under <see cref="ApiClientCacheOptions.Logging_Path"/> as a record of
/// the run, under <see cref="ApiClientCacheOptions.Caching_Path"/> to be read back instead of asking
/// the service, in this run or a later one. Files and streams are kept in memory only.
/// </summary>
public abstract class EndpointCache<T> : DisplayClass where T : class
{
	private ConcurrentDictionary<string, Lazy<Task<object?>>> Answers { get; } = new();

	protected EndpointCache()
	{
	}

	protected EndpointCache(T Base)
	{
		this.Base = Base;
	}

	public T Base { get; init; }

	public ApiClientCacheOptions Options { get; init; } = new();

	public IApiClient ApiClient { get; init; }

	/// <summary>
	/// The key of a call without arguments.
	/// </summary>
	protected static IReadOnlyList<string> NoCacheKey { get; } = [];

	/// <summary>
	/// The key parts for an id: two folder levels taken from the hash of the id, then the id, so no
	/// cache folder fills up with every id; a null id counts as empty.
	/// </summary>
	protected static IEnumerable<string> IdCacheKeys(string? Id)
	{
		var Hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Id ?? string.Empty)));
		return [Hash[..2], Hash[2..4], Id ?? string.Empty];
	}

	/// <summary>
	/// The answer kept for the method and key, or the one that GetValue gives, which is kept.
	/// </summary>
	protected async Task<TOutput> AcquireAsync<TOutput>(IEnumerable<string> Keys, Func<Task<TOutput>> GetValue, [CallerMemberName] string Name = "")
	{
		var Parts = new List<string> { typeof(T).Name, Name };
		Parts.AddRange(Keys.Select(x => x ?? string.Empty));
		var Key = string.Join("\u001f", Parts);

		var Answer = Answers.GetOrAdd(Key, _ => new Lazy<Task<object?>>(async () => await GetAsync(Parts, GetValue)));
		try
		{
			return (TOutput)(await Answer.Value)!;
		}
		catch
		{
			Answers.TryRemove(KeyValuePair.Create(Key, Answer));
			throw;
		}
	}

	private async Task<object?> GetAsync<TOutput>(List<string> Parts, Func<Task<TOutput>> GetValue)
	{
		var Stored = typeof(TOutput).IsAssignableTo(typeof(IDisposable)) ? null : Parts.Select(FileNamePart).ToList();

		if (Stored is not null && Options.Caching_Path.IsNotBlank())
		{
			var CachedFile = Path.Join(Options.Caching_Path, Path.Join([.. Stored]) + ".json");
			if (File.Exists(CachedFile))
				return ConfiguredJsonSerializers.Default.Deserialize<TOutput>(await File.ReadAllTextAsync(CachedFile));
		}

		var Value = await GetValue();

		if (Stored is not null)
		{
			foreach (var Folder in new[] { Options.Logging_Path, Options.Caching_Path }.WhereIsNotBlank())
			{
				var FullPath = Path.Join(Folder, Path.Join([.. Stored]) + ".json");
				Directory.CreateDirectory(Path.GetDirectoryName(FullPath)!);
				await File.WriteAllTextAsync(FullPath, ConfiguredJsonSerializers.Default.Serialize(Value));
			}
		}

		return Value;
	}

	/// <summary>
	/// A key part as a file or folder name: characters that no file name may hold become "_", and
	/// an empty part becomes "_".
	/// </summary>
	private static string FileNamePart(string Part)
	{
		var Invalid = Path.GetInvalidFileNameChars().Concat([':', '*', '?', '"', '<', '>', '|', '\\', '/']).ToHashSet();
		var Name = new string(Part.Select(x => Invalid.Contains(x) ? '_' : x).ToArray());
		return Name.IsBlank() ? "_" : Name;
	}
}
