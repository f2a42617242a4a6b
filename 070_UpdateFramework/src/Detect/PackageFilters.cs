/*
 * Builds the default filter for a package: distribution enabled, a random rate, and both the OS
 * and the process architectures.
 */
using UpdateFramework.Data;

namespace UpdateFramework.Detect;

public static class PackageFilters
{

	public static DefaultPackageFilter ForPackage(PackageJson Package)
	{
		// A new value in [0, Max) is drawn each time a filter is built.
		var rate = (Random.Shared.NextDouble() * DistributionRate.Max);
		return new DefaultPackageFilter
		{
			Package_Id = Package.Id,
			Distribution_Enabled = true,
			Distribution_Rate = rate,
			Architectures = [
				System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.Convert(),
				System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.Convert(),
			]
		};
	}

}
