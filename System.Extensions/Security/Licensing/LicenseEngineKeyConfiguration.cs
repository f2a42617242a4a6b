namespace System.Security.Licensing;

/// <summary>
/// The licence codes an edition carries: production codes, loaded together with each code the user
/// enters, and trial codes, loaded as the window's extensions appear. Every one of them must still
/// verify in the engine. This repository holds no such codes, so both lists start empty.
/// </summary>
public class LicenseEngineKeyConfiguration<TLicenseEngineKey>
{
	public ImmutableArray<TLicenseEngineKey> ProductionKeys { get; init; } = [];

	public ImmutableArray<TLicenseEngineKey> TrialKeys { get; init; } = [];
}
