// Stands in for the licence activation the tree runs before its bulk operations
// (Z.EntityFramework.Extensions, not served here). The stand-in's operations are done through EF
// Core and need no licence, so there is nothing to activate: no key is held or registered.
namespace Z.EntityFramework.Extensions;

public static class License
{
	public static void Activate()
	{
	}
}
