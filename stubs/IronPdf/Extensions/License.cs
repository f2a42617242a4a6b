// Stands in for the project's own activation of its IronPdf licence (IronPdf, paid, not served).
// IronPdf is not here, so there is nothing to activate: no key is held or registered.
namespace IronPdf.Extensions;

public static class License
{
	public static void Activate()
	{
	}
}
