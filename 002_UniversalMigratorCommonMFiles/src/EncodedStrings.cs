/*
 * Holds one byte table that the static constructor transforms in place into UTF-8 text, and
 * exposes 31 accessors that each cut one string out of that table by a fixed offset and length. An
 * accessor returns its slot in Cache when that slot is set; otherwise it calls Read, which decodes
 * the slice and stores it, so each string is built on first use and reused afterwards. Because the
 * constructor runs before any member is touched, Read only ever sees transformed bytes. The slices
 * lie end to end: each offset equals the previous offset plus its length.
 */
using System.Text;

namespace UniversalMigrator.Common.MFiles;

internal static class EncodedStrings
{
    /// <summary>
    /// Holds the raw table until the static constructor finishes, and the transformed bytes from
    /// then on; every accessor still uncached reads from it.
    /// </summary>
    internal static byte[] Data;
    /// <summary>
    /// One slot per accessor index, 0 to 30; null means that string has not been read yet, so each
    /// accessor's index must match the slot it reads and writes.
    /// </summary>
    internal static string[] Cache;

    /// <summary>
    /// Runs once, before the first access to any member, so the transform is applied exactly once;
    /// applying it a second time would restore the original bytes, because XOR with the same value
    /// undoes itself.
    /// </summary>
    static EncodedStrings()
    {
        Cache = new string[31];
        Data = new byte[] { 209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 239, 212, 229, 193, 215, 210, 214, 153, 131, 159, 199, 140, 207, 147, 205, 204, 205, 204, 148, 205, 170, 182, 168, 242, 190, 242, 160, 173, 212, 226, 236, 232, 226, 193, 235, 247, 219, 247, 244, 185, 163, 191, 231, 172, 239, 179, 237, 236, 237, 236, 180, 236, 202, 214, 200, 146, 222, 146, 192, 205, 171, 144, 182, 128, 138, 142, 128, 197, 199, 219, 131, 200, 131, 223, 129, 128, 195, 194, 223, 195, 198, 216, 198, 197, 248, 253, 232, 248, 248, 245, 253, 253, 248, 243, 247, 225, 235, 247, 242, 255, 234, 235, 234, 239, 240, 238, 237, 243, 224, 227, 254, 224, 224, 230, 228, 148, 95, 95, 64, 99, 93, 64, 66, 13, 89, 3, 12, 1, 103, 82, 80, 77, 95, 85, 76, 80, 93, 94, 72, 84, 93, 93, 111, 117, 87, 67, 85, 21, 55, 43, 73, 124, 122, 103, 70, 126, 109, 109, 65, 116, 114, 111, 97, 107, 110, 114, 123, 120, 106, 118, 115, 115, 86, 114, 100, 112, 54, 42, 52, 84, 31, 31, 0, 35, 29, 0, 2, 41, 3, 23, 1, 34, 20, 2, 0, 0, 20, 15, 17, 24, 18, 12, 92, 64, 82, 50, 5, 5, 30, 61, 7, 26, 36, 8, 58, 44, 42, 42, 34, 57, 43, 34, 44, 50, 19, 52, 33, 55, 20, 58, 53, 60, 126, 98, 124, 113, 114, 3, 49, 34, 37, 32, 59, 39, 206, 139, 149, 137, 130, 143, 232, 194, 207, 194, 201, 207, 134, 154, 132, 228, 202, 210, 251, 213, 215, 218, 210, 201, 251, 221, 214, 222, 228, 210, 199, 192, 230, 255, 251, 218, 237, 224, 252, 232, 208, 230, 243, 238, 234, 241, 225, 247, 219, 252, 253, 247, 234, 205, 249, 238, 231, 255, 228, 226, 192, 246, 248, 224, 143, 203, 213, 201, 194, 207, 173, 129, 142, 195, 221, 193, 204, 205, 203, 130, 136, 139, 155, 214, 136, 206, 211, 145, 157, 148, 221, 152, 152, 221, 156, 129, 190, 187, 187, 243, 225, 224, 187, 186, 181, 237, 173, 236, 160, 174, 168, 160, 169, 245, 187, 182, 179, 240, 243, 186, 160, 163, 179, 254, 160, 230, 251, 185, 69, 76, 5, 64, 64, 127, 64, 72, 67, 80, 69, 1, 72, 70, 82, 76, 93, 90, 76, 92, 30, 75, 83, 29, 70, 91, 85, 17, 67, 69, 88, 21, 122, 121, 103, 127, 103, 107, 105, 105, 34, 97, 121, 33, 114, 111, 97, 37, 121, 110, 107, 109, 113, 114, 121, 111, 50, 114, 126, 117, 54, 123, 123, 114, 3, 5, 72, 29, 1, 79, 33, 43, 11, 15, 5, 18, 72, 38, 68, 38, 27, 25, 17, 23, 27, 11, 92, 10, 19, 0, 80, 31, 25, 3, 84, 6, 58, 46, 43, 32, 40, 38, 41, 41, 108, 13, 47, 53, 102, 38, 40, 41, 122, 14, 43, 60, 44, 44, 124, 62, 51, 61, 112, 48, 53, 52, 49, 38, 217, 145, 136, 142, 213, 236, 205, 207, 203, 205, 197, 213, 219, 128, 138, 245, 213, 207, 221, 215, 202, 214, 221, 209, 146, 229, 209, 221, 195, 210, 199, 149, 235, 249, 237, 179, 174, 175, 172, 173, 212, 226, 245, 237, 242, 189, 164, 254, 211, 255, 229, 185, 229, 209, 253, 240, 247, 238, 195, 228, 245, 244, 241, 230, 153, 141, 157, 133, 130, 207, 128, 130, 129, 130, 148, 132, 130, 199, 159, 172, 158, 134, 216, 130, 176, 158, 145, 152, 143 };

        // Each byte is XORed with its own position and with 170, and the cast keeps only the low 8
        // bits, so for example position 300 contributes 44, the same as position 44.
        for (var position = 0; position < Data.Length; position++)
        {
            Data[position] = (byte)(Data[position] ^ position ^ 170);
        }
    }

    /// <summary>
    /// Decodes length bytes starting at offset and caches them at index; offset plus length must
    /// stay within Data or GetString throws, and a length of zero yields an empty string, which is
    /// non-null and therefore cached like any other.
    /// </summary>
    private static string Read(int index, int offset, int length)
    {
        var value = Encoding.UTF8.GetString(Data, offset, length);
        Cache[index] = value;
        return value;
    }

    /// <summary>
    /// The null-coalescing operator short-circuits, so Read runs only while the slot is null; for
    /// example ArticleClass uses slot 1 and bytes 28 to 59, and the next slice starts at 60.
    /// </summary>
    public static string DefaultProductionClass() => Cache[0] ?? Read(0, 0, 28);
    public static string ArticleClass() => Cache[1] ?? Read(1, 28, 32);
    public static string EldaPrintMessageClass() => Cache[2] ?? Read(2, 60, 28);
    public static string EmailClass() => Cache[3] ?? Read(3, 88, 26);
    public static string EmailAttachmentClass() => Cache[4] ?? Read(4, 114, 13);
    public static string MovementTableClass() => Cache[5] ?? Read(5, 127, 8);
    public static string PublicServiceObligationClass() => Cache[6] ?? Read(6, 135, 3);
    public static string PublicServiceObligation2nd195Class() => Cache[7] ?? Read(7, 138, 2);
    public static string PublicServiceCommitment95Class() => Cache[8] ?? Read(8, 140, 22);
    public static string ReportClass() => Cache[9] ?? Read(9, 162, 22);
    public static string PSOOrderClass() => Cache[10] ?? Read(10, 184, 7);
    public static string SalesInvoiceClass() => Cache[11] ?? Read(11, 191, 12);
    public static string RecurringSalesInvoiceClass() => Cache[12] ?? Read(12, 203, 14);
    public static string HandbookInstalmentClass() => Cache[13] ?? Read(13, 217, 19);
    public static string RailOperationClass() => Cache[14] ?? Read(14, 236, 11);
    public static string RailOperationReportClass() => Cache[15] ?? Read(15, 247, 13);
    public static string SalesTaxesReportClass() => Cache[16] ?? Read(16, 260, 11);
    public static string TransitionsTaxablePersonsWorkClass() => Cache[17] ?? Read(17, 271, 20);
    public static string TransitionsRegistrationWorkClass() => Cache[18] ?? Read(18, 291, 25);
    public static string PsoReportEmailGenerationTaskClass() => Cache[19] ?? Read(19, 316, 8);
    public static string PsoReportPdfGenerationTaskClass() => Cache[20] ?? Read(20, 324, 8);
    public static string PsoReportPrintTaskClass() => Cache[21] ?? Read(21, 332, 18);
    public static string PsoCashflowEntryClass() => Cache[22] ?? Read(22, 350, 24);
    /// <summary>
    /// Length zero makes this return an empty string, which is why DashboardReportClass starts at
    /// the same offset, 374.
    /// </summary>
    public static string PsoOrderSupplementClass() => Cache[23] ?? Read(23, 374, 0);
    public static string DashboardReportClass() => Cache[24] ?? Read(24, 374, 15);
    /// <summary>
    /// These last six read the slices from 389 up to 600 and are not forwarded by the Classes type
    /// in MFilesCommonConstants.
    /// </summary>
    public static string String25() => Cache[25] ?? Read(25, 389, 72);
    public static string String26() => Cache[26] ?? Read(26, 461, 28);
    public static string String27() => Cache[27] ?? Read(27, 489, 38);
    public static string String28() => Cache[28] ?? Read(28, 527, 21);
    public static string String29() => Cache[29] ?? Read(29, 548, 22);
    public static string String30() => Cache[30] ?? Read(30, 570, 31);
}
