// A namespace that a part imports with a using of its own but takes nothing from; the marker only
// makes the namespace exist.
namespace Microsoft.Playwright.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
