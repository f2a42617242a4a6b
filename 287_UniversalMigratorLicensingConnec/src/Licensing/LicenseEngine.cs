using System.Security.Licensing;

namespace UniversalMigrator.Licensing;

/// <summary>
/// The program's licence engine: a code must be signed with one of the program's licence keys,
/// and compiles into a <see cref="CompiledLicenseCode" />.
/// </summary>
public class LicenseEngine : LicenseEngine<CompiledLicenseCode>
{
    /// <summary>
    /// The program's public licence keys are not in this repository, so this engine holds none and
    /// refuses every code.
    /// </summary>
    public LicenseEngine() : base(PublicKeys: [])
    {
    }

    protected override CompiledLicenseCode Compile(ImmutableArray<byte> Content) => CompiledLicenseCode.Compile(Content);
}
