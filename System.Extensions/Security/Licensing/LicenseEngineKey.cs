namespace System.Security.Licensing;

/// <summary>
/// A licence code that the program holds for an engine compiling codes into
/// <typeparamref name="TCode" />: one the user entered, or one an edition carries in its
/// <see cref="LicenseEngineKeyConfiguration{TLicenseEngineKey}" />. It counts only once the engine
/// has verified and loaded it.
/// </summary>
public record LicenseEngineKey<TCode>
	where TCode : class
{
	public required string Key { get; init; }
}
