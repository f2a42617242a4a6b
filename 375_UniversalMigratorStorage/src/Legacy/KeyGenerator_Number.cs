using System.Numerics;

namespace UniversalMigrator.Storage.Legacy;

internal partial class KeyGenerator_Number<T>
{
	/// <summary>
	/// Counts up from one: the first key is 1, the next 2, and so on.
	/// </summary>
	protected override T NextInternal()
	{
		Last += T.One;
		return Last;
	}
}
