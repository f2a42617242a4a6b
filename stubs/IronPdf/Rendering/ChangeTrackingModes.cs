// Stands in for IronPdf.Rendering.ChangeTrackingModes (IronPdf, paid, not served).
namespace IronPdf.Rendering;

public enum ChangeTrackingModes
{
	None,
}
