/// <summary>
/// An uninstall list paired with the install location read from it.
/// </summary>
internal sealed record RegistryEntry<TRegistry, TLocation>(TRegistry Registry, TLocation InstallLocation);
