/*
 * Holds the package to acquire; the copy constructor carries UpdatePackage over, so record copies
 * still have the required member set.
 */
using System.Diagnostics.CodeAnalysis;
using UpdateFramework.Data;

namespace UpdateFramework.Acquire;


public record AcquirePackageArgs : DisplayRecord
{
    public AcquirePackageArgs()
    { }

    [SetsRequiredMembers]
    protected AcquirePackageArgs(AcquirePackageArgs original)
        : base(original)
    {
        this.UpdatePackage = original.UpdatePackage;
    }

    public required PackageJson UpdatePackage { get; init; }
}
