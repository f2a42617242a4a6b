/*
 * Holds five UTF-8 strings packed back to back in one byte array, and turns each into a string
 * only on first request. The static constructor restores the bytes before any accessor can run.
 * Each accessor then reads its fixed slice, stores the result in its Cache slot and returns the
 * cached string on later calls.
 */
#pragma warning disable CS0108, CS1573, CS8632, SYSLIB1045, BCL0010, BCL0015, BCL0020, BCL0022
namespace Resources;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
internal class StringTable
{
	internal static byte[] Payload;
	internal static string[] Cache;

	/// <summary>
	/// Assigns the decoded slice into Cache[index] and returns it, so each accessor decodes at most
	/// once per slot under single-threaded use.
	/// </summary>
	private static string Decode(int index, int offset, int length)
		=> Cache[index] = System.Text.Encoding.UTF8.GetString(Payload, offset, length);

	public static string GetStringZero()
		=> Cache[0] ?? Decode(0, 0, 36);

	public static string GetBuildDateText()
		=> Cache[1] ?? Decode(1, 36, 26);

	public static string GetVersionText()
		=> Cache[2] ?? Decode(2, 62, 13);

	public static string GetInstallerUrl()
		=> Cache[3] ?? Decode(3, 75, 36);

	public static string GetRegistryKeyName()
		=> Cache[4] ?? Decode(4, 111, 10);

	static StringTable()
	{
		Cache = new string[5];
		Payload = new byte[]
		{
			209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 239, 201, 215, 209, 219, 215, 212, 245, 209, 220,
			221, 201, 219, 220, 222, 145, 139, 151, 207, 132, 247, 171, 245, 244, 191, 190, 163, 191, 178, 172, 178, 177,
			180, 177, 164, 180, 172, 161, 169, 169, 164, 175, 171, 189, 191, 163, 166, 171, 166, 167, 166, 163, 196, 218,
			217, 199, 220, 223, 194, 220, 212, 210, 208, 137, 146, 147, 148, 150, 192, 212, 215, 157, 145, 136, 146, 145,
			157, 146, 148, 223, 130, 146, 149, 152, 188, 162, 173, 190, 171, 189, 226, 174, 173, 174, 239, 167, 179, 171,
			168, 145, 191, 186, 181, 143, 183, 186, 171, 184, 160
		};
		// Each byte is XORed with its own index and a fixed constant; the five slices tile all 121
		// bytes exactly, the last ending at 111 + 10 = 121.
		for (int x = 0; x < Payload.Length; x++)
			Payload[x] = (byte)(Payload[x] ^ x ^ 170);
	}
}
#pragma warning restore CS0108, CS1573, CS8632, SYSLIB1045, BCL0010, BCL0015, BCL0020, BCL0022
