/*
 * Keeps ten strings in an XOR-masked byte table. The static constructor unmasks the table once.
 * Each GetN then decodes its fixed slice as UTF-8 on first use and caches the result.
 */
using System.Text;

namespace UniversalMigrator.Common.Quickbooks.Resources
{
  internal static class EncodedStrings
  {
    static EncodedStrings()
    {
      Strings = new string[10];
      Bytes = new byte[]
      { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 
        139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 
        166, 184, 184, 190, 188, 204, 247, 247, 232, 228, 232, 243, 237, 230, 251, 239, 241,
        246, 240, 206, 233, 248, 231, 246, 195, 229, 247, 227, 241, 181, 145, 203, 196, 201,
        188, 138, 136, 132, 144, 134, 131, 149, 185, 179, 139, 197, 199, 219, 212, 217, 181,
        154, 133, 221, 207, 211, 177, 129, 159, 180, 152, 156, 175, 165, 188, 128, 160, 169,
        163, 159, 167, 176, 181, 173, 178, 180, 150, 160, 187, 183, 181, 144, 186, 172, 168,
        188, 166, 182 
      };
      // Each byte is XORed with its own index and 170. For example, at index 1 the mask is 1 ^ 170
      // = 171. Decode relies on this loop having already run.
      for (int i = 0 ; i < Bytes.Length ; i++)
        Bytes[i] = (byte) (Bytes[i] ^ i ^ 170);
    }
  
    /// <summary>
    /// The slices are contiguous and do not overlap, since each start is the previous start plus
    /// its length (26 + 13 = 39 for Get2). The last slice ends at 117 + 5 = 122, which is the full
    /// table length.
    /// </summary>
    public static string Get0()
    => Strings[0] ?? Decode(0, 0, 26);
    public static string Get1()
    => Strings[1] ?? Decode(1, 26, 13);
    public static string Get2()
    => Strings[2] ?? Decode(2, 39, 24);
    public static string Get3()
    => Strings[3] ?? Decode(3, 63, 3);
    public static string Get4()
    => Strings[4] ?? Decode(4, 66, 2);
    public static string Get5()
    => Strings[5] ?? Decode(5, 68, 14);
    public static string Get6()
    => Strings[6] ?? Decode(6, 82, 8);
    public static string Get7()
    => Strings[7] ?? Decode(7, 90, 20);
    public static string Get8()
    => Strings[8] ?? Decode(8, 110, 7);
    public static string Get9()
    => Strings[9] ?? Decode(9, 117, 5);
    


    /// <summary>
    /// Storing the result in Strings[Index] lets later GetN calls return it without decoding again.
    /// </summary>
    private static string Decode(int Index, int Start, int Length)
    {
      var Result = Encoding.UTF8.GetString(Bytes, Start, Length);
      Strings[Index] = Result;
      return Result;
    }


    
    internal static byte[] Bytes;
    internal static string[] Strings;
  }
}
