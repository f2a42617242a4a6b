// Stands in for the project's own wrapper of its Aspose.PDF licence (Aspose.PDF, paid, not to be
// used here). No licence key is held or made, so activation sets nothing and the licence is not
// valid: callers that require it stop.
namespace Aspose.Pdf.Extensions;

public static class License
{
	public static void Activate()
	{
	}

	public static bool IsValid => false;
}
