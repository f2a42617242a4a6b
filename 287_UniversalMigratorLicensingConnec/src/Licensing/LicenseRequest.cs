namespace UniversalMigrator.Licensing;

/// <summary>
/// Asks for the licences of one user: the licence server looks them up by this id, and the user
/// sends the same text with an activation request.
/// </summary>
public sealed record LicenseRequest
{
    public required Guid Id { get; init; }

    public string Encode() => Id.ToString("D");
}
