/*
 * Activates the Aspose.Pdf license when initialized and throws InvalidOperationException with a
 * localized message if the license then reports itself invalid.
 */
using Aspose.Pdf.Extensions;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

using License = Aspose.Pdf.Extensions.License;

internal class EnsureValidLicensesAsync : AsyncInitializer
{
	protected override async Task InitializeAsync()
	{
		License.Activate();

		if (!License.IsValid)
		{
			throw new InvalidOperationException(Language.Aspose_is_not_valid);
		}
	}
}
