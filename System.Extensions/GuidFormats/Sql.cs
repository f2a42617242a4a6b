namespace System.GuidFormats;

/// <summary>
/// Guids as 128-bit numbers in the order SQL Server sorts uniqueidentifier values: the last six bytes
/// weigh most, then the two before them, and so on down to the first four; so ranges of numbers are
/// ranges of keys in a table ordered by a guid column.
/// </summary>
public static class Sql
{
	/// <summary>
	/// The bytes of <see cref="Guid.ToByteArray()"/>, from the one that weighs most to the one that
	/// weighs least.
	/// </summary>
	private static readonly int[] Order = [10, 11, 12, 13, 14, 15, 8, 9, 6, 7, 4, 5, 0, 1, 2, 3];

	public static UInt128 ToNumber(this Guid Value)
	{
		var Bytes = Value.ToByteArray();
		UInt128 Result = 0;
		foreach (var Index in Order)
			Result = (Result << 8) | Bytes[Index];

		return Result;
	}

	public static Guid FromNumber(UInt128 Value)
	{
		var Bytes = new byte[16];
		for (var i = Order.Length - 1; i >= 0; i--)
		{
			Bytes[Order[i]] = (byte)(Value & 0xFF);
			Value >>= 8;
		}

		return new Guid(Bytes);
	}
}
