using System.Collections.Immutable;
using UniversalMigrator.Extract.LeapDesktop;
using System.Security.Cryptography;
using System.Text;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Where the device id that a user's sign-in names comes from: the one given in the options
/// (<see cref="Value"/>), or one that <see cref="DeviceIdSources"/> makes.
/// </summary>
public record DeviceIdSource : DisplayRecord
{
	public string? Value { get; init; }

	/// <summary>
	/// The device id, or null when this source has none.
	/// </summary>
	public virtual Task<string?> GetAsync(CancellationToken Token = default)
		=> Task.FromResult(Value.IsBlank() ? null : Value);

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}

public static class DeviceIdSources
{
	/// <summary>
	/// A device id in the form of a GUID made from the text, so the same text always gives the
	/// same id; none for a blank text.
	/// </summary>
	public static DeviceIdSource FromSeed(string? Seed)
		=> new() { Value = Seed.IsBlank() ? null : $"{new Guid(MD5.HashData(Encoding.UTF8.GetBytes(Seed!.Trim().ToLowerInvariant())))}" };

	/// <summary>
	/// The device id that the desktop program keeps in the registry of this machine; none where
	/// there is no registry or no id in it.
	/// </summary>
	public static DeviceIdSource FromRegistry()
		=> new()
		{
			Value = OperatingSystem.IsWindows()
				? Microsoft.Win32.Registry.GetValue(DeviceIdRegistry.Key, DeviceIdRegistry.Name, null) as string
				: null,
		};

	/// <summary>
	/// A device id made from this machine's name.
	/// </summary>
	public static DeviceIdSource FromDeviceName() => FromSeed(Environment.MachineName);

	/// <summary>
	/// A new device id.
	/// </summary>
	public static DeviceIdSource Random() => new() { Value = $"{Guid.NewGuid()}" };

	/// <summary>
	/// The first of the sources, in order, that has a device id.
	/// </summary>
	public static DeviceIdSource Aggregate(this IEnumerable<DeviceIdSource> This) => new AggregateDeviceIdSource { Sources = [.. This] };

	private sealed record AggregateDeviceIdSource : DeviceIdSource
	{
		public ImmutableArray<DeviceIdSource> Sources { get; init; } = [];

		public override async Task<string?> GetAsync(CancellationToken Token = default)
		{
			foreach (var Source in Sources)
			{
				if (await Source.GetAsync(Token) is { } Value && Value.IsNotBlank())
					return Value;
			}
			return null;
		}
	}
}
