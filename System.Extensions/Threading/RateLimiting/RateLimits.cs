using System.Numerics;

namespace System.Threading.RateLimiting;

public static class RateLimits
{
	/// <summary>
	/// The same rate in the shortest window of whole milliseconds, so the permits come evenly
	/// rather than in one burst per window: 450 per minute gives 3 per 400 ms. A limit or window
	/// below one is returned as it is.
	/// </summary>
	public static (int Limit, TimeSpan Window) Minimize(int Limit, TimeSpan Window)
	{
		var Milliseconds = (long)Window.TotalMilliseconds;
		if (Limit < 1 || Milliseconds < 1 || Milliseconds != Window.TotalMilliseconds)
		{
			return (Limit, Window);
		}

		var Divisor = (long)BigInteger.GreatestCommonDivisor(Limit, Milliseconds);

		return ((int)(Limit / Divisor), TimeSpan.FromMilliseconds(Milliseconds / Divisor));
	}
}
