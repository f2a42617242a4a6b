/*
 * Keeps every text the adapter uses as one byte array, which the static constructor turns into
 * UTF-8 bytes in place. Each accessor maps a fixed index to a byte slice given by an offset and a
 * length. The first call decodes that slice and stores the string in Cache, and later calls return
 * the stored string. The slices lie end to end: each offset equals the previous offset plus its
 * length. Callers only ever see decoded strings, because the static constructor finishes before
 * any accessor can run.
 */
using System.Text;

namespace UniversalMigrator.Extract.Egnyte
{
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Holds the decoded bytes once the static constructor has run; every accessor reads slices
        /// of it and none writes to it.
        /// </summary>
        internal static byte[] Data;
        /// <summary>
        /// Entry i stays null until accessor i first runs. The ?? in each accessor relies on that
        /// null to decide whether to decode.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// Decodes one slice and stores it at its index. Concurrent first calls may each decode and
        /// store the same slice, and both stored strings have the same content.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Throws if offset plus length runs past the end of Data, so every accessor's pair
            // must stay within the array.
            string value = Encoding.UTF8.GetString(Data, offset, length);
            // Storing the result here means each slice is decoded once, however often its accessor
            // is called.
            Cache[index] = value;
            return value;
        }

        /// <summary>
        /// The first slice starts at byte 0 with length 26. The next accessor therefore starts at
        /// 26, and 26 plus 13 gives the 39 used after it.
        /// </summary>
        public static string AdapterIdPartFallback() { return Cache[0] ?? Decode(0, 0, 26); }
        public static string DisplayPrefix() { return Cache[1] ?? Decode(1, 26, 13); }
        public static string DisplaySeparator() { return Cache[2] ?? Decode(2, 39, 30); }
        public static string Text03() { return Cache[3] ?? Decode(3, 69, 28); }
        public static string Text04() { return Cache[4] ?? Decode(4, 97, 29); }
        public static string Text05() { return Cache[5] ?? Decode(5, 126, 23); }
        public static string Text06() { return Cache[6] ?? Decode(6, 149, 18); }
        public static string NullTypeName() { return Cache[7] ?? Decode(7, 167, 9); }
        public static string Text08() { return Cache[8] ?? Decode(8, 176, 22); }
        /// <summary>
        /// ConnectAsync joins these three slices in order and appends the rejected argument's type
        /// name.
        /// </summary>
        public static string UnsupportedOptionsPart1() { return Cache[9] ?? Decode(9, 198, 3); }
        public static string UnsupportedOptionsPart2() { return Cache[10] ?? Decode(10, 201, 2); }
        public static string UnsupportedOptionsPart3() { return Cache[11] ?? Decode(11, 203, 22); }
        /// <summary>
        /// Passed as the paramName of the ArgumentException thrown for unsupported connect options.
        /// </summary>
        public static string OptionsParameterName() { return Cache[12] ?? Decode(12, 225, 31); }
        /// <summary>
        /// MakeOptionsFromEnvelope joins NotOAuthPart1, NotOAuthPart2 and NotOAuthPart3 into the
        /// error raised when the provider data is not OAuth. Text14 sits between the first two in
        /// the byte layout but is not part of that message.
        /// </summary>
        public static string NotOAuthPart1() { return Cache[13] ?? Decode(13, 256, 29); }
        public static string Text14() { return Cache[14] ?? Decode(14, 285, 29); }
        public static string NotOAuthPart2() { return Cache[15] ?? Decode(15, 314, 39); }
        public static string NotOAuthPart3() { return Cache[16] ?? Decode(16, 353, 24); }
        public static string MissingTokenPart1() { return Cache[17] ?? Decode(17, 377, 25); }
        public static string MissingTokenPart2() { return Cache[18] ?? Decode(18, 402, 42); }
        /// <summary>
        /// These three keys are looked up in this order in the OAuth additional parameters to find
        /// the API domain.
        /// </summary>
        public static string ApiDomainKey1() { return Cache[19] ?? Decode(19, 444, 17); }
        public static string ApiDomainKey2() { return Cache[20] ?? Decode(20, 461, 20); }
        public static string ApiDomainKey3() { return Cache[21] ?? Decode(21, 481, 33); }
        public static string MissingDomainPart1() { return Cache[22] ?? Decode(22, 514, 19); }
        public static string MissingDomainPart2() { return Cache[23] ?? Decode(23, 533, 24); }
        public static string MissingDomainPart3() { return Cache[24] ?? Decode(24, 557, 27); }
        public static string MissingDomainPart4() { return Cache[25] ?? Decode(25, 584, 25); }
        /// <summary>
        /// The root lookup queries this path. The next three accessors supply the name, path and
        /// type of the root node that results.
        /// </summary>
        public static string RootPath() { return Cache[26] ?? Decode(26, 609, 29); }
        public static string RootNodeName() { return Cache[27] ?? Decode(27, 638, 31); }
        public static string RootNodePath() { return Cache[28] ?? Decode(28, 669, 32); }
        public static string RootNodeType() { return Cache[29] ?? Decode(29, 701, 44); }
        public static string RootNodeDetail() { return Cache[30] ?? Decode(30, 745, 78); }
        /// <summary>
        /// Split on this text; the last resulting segment becomes a folder node's name.
        /// </summary>
        public static string FolderPathSeparator() { return Cache[31] ?? Decode(31, 823, 46); }
        public static string FolderNodeType() { return Cache[32] ?? Decode(32, 869, 42); }
        public static string FolderNodeDetail() { return Cache[33] ?? Decode(33, 911, 41); }
        public static string DefaultTreePath() { return Cache[34] ?? Decode(34, 952, 38); }
        public static string ChildPathPrefix() { return Cache[35] ?? Decode(35, 990, 0); }
        public static string ChildFolderType() { return Cache[36] ?? Decode(36, 990, 19); }
        public static string ChildFolderDetail() { return Cache[37] ?? Decode(37, 1009, 12); }
        public static string ChildFileType() { return Cache[38] ?? Decode(38, 1021, 9); }
        public static string ChildFileDetail() { return Cache[39] ?? Decode(39, 1030, 11); }
        /// <summary>
        /// File listing falls back to this path when a node has no relative path of its own.
        /// </summary>
        public static string DefaultFilesPath() { return Cache[40] ?? Decode(40, 1041, 11); }
        public static string ListedFileSource() { return Cache[41] ?? Decode(41, 1052, 15); }
        public static string FilePathSeparator() { return Cache[42] ?? Decode(42, 1067, 15); }
        public static string PathFileSource() { return Cache[43] ?? Decode(43, 1082, 12); }
        /// <summary>
        /// RetrieveFileAsync splits the download id on this text to get the file name.
        /// </summary>
        public static string DownloadPathSeparator() { return Cache[44] ?? Decode(44, 1094, 11); }
        public static string DefaultExtension() { return Cache[45] ?? Decode(45, 1105, 7); }
        public static string DownloadContentType() { return Cache[46] ?? Decode(46, 1112, 7); }
        public static string Text47() { return Cache[47] ?? Decode(47, 1119, 11); }
        public static string Text48() { return Cache[48] ?? Decode(48, 1130, 11); }
        public static string Text49() { return Cache[49] ?? Decode(49, 1141, 7); }
        public static string Text50() { return Cache[50] ?? Decode(50, 1148, 7); }
        public static string Text51() { return Cache[51] ?? Decode(51, 1155, 4); }
        public static string Text52() { return Cache[52] ?? Decode(52, 1159, 4); }
        public static string Text53() { return Cache[53] ?? Decode(53, 1163, 8); }
        public static string Text54() { return Cache[54] ?? Decode(54, 1171, 8); }
        public static string Text55() { return Cache[55] ?? Decode(55, 1179, 19); }
        public static string Text56() { return Cache[56] ?? Decode(56, 1198, 4); }
        /// <summary>
        /// The last slice runs from offset 1202 for one byte, so the slices cover the first 1203
        /// bytes of Data. Its index, 57, is the top entry of the 58-slot Cache.
        /// </summary>
        public static string Text57() { return Cache[57] ?? Decode(57, 1202, 1); }

        /// <summary>
        /// Runs once, before the first use of any static member, so Cache is allocated and Data
        /// decoded before any accessor reads them.
        /// </summary>
        static StringTable()
        {
            // One slot for each accessor index from 0 to 57; the slots start null, which marks
            // them as not yet decoded.
            Cache = new string[58];
            Data = new byte[]{155,154,135,155,158,128,158,157,144,149,128,144,144,157,149,149,128,139,143,153,147,143,138,135,130,131,130,135,152,134,133,155,184,187,166,184,184,190,188,204,225,224,229,242,245,211,235,238,255,245,217,236,234,247,249,243,230,250,243,240,226,254,251,251,171,140,141,135,154,174,156,132,161,143,137,132,136,147,165,144,142,147,157,151,138,150,159,156,134,154,159,159,183,144,145,155,190,137,167,189,141,163,165,174,169,166,178,128,179,179,172,160,180,175,177,186,191,171,181,178,188,146,183,180,184,163,129,166,79,89,105,92,90,71,73,67,86,74,67,64,82,78,75,75,123,92,93,87,74,126,76,84,113,95,89,84,88,67,125,91,108,100,73,110,107,97,120,88,113,102,114,64,97,98,106,113,87,114,127,107,127,107,117,114,124,86,126,118,127,121,113,90,26,31,1,6,0,28,76,22,66,79,64,32,19,19,12,10,8,18,2,24,10,22,19,19,45,32,24,16,4,19,84,72,106,103,104,8,59,59,36,34,48,42,58,32,50,46,43,43,5,26,59,58,59,44,47,9,61,56,53,63,37,119,105,117,134,139,233,220,218,199,195,223,203,217,193,213,207,200,202,250,251,203,209,250,210,214,217,211,198,192,144,140,150,155,148,244,255,255,224,230,252,230,246,236,246,234,239,239,217,197,235,241,217,247,241,250,245,250,238,189,175,179,188,177,215,226,224,253,133,153,129,147,143,155,133,130,140,188,181,147,138,174,138,147,149,144,157,139,161,188,157,158,154,150,160,144,130,159,212,200,234,231,232,136,187,187,164,162,176,170,186,160,178,174,171,171,133,142,171,188,172,172,252,224,242,255,240,152,184,180,184,160,78,78,119,124,93,74,94,110,67,87,69,70,73,85,93,5,7,27,20,25,119,81,95,81,71,87,85,110,99,68,81,71,73,106,124,108,105,96,126,116,82,98,114,117,111,100,109,117,123,111,113,119,121,74,111,120,96,51,45,49,58,55,93,123,9,7,29,13,11,48,57,30,7,17,64,92,70,75,68,44,20,24,20,12,26,26,35,62,29,29,4,16,21,3,84,72,106,103,104,0,32,44,32,56,38,38,31,2,41,41,48,36,57,47,8,54,45,43,61,49,19,55,52,35,51,36,39,117,151,139,132,137,231,193,207,193,215,199,197,254,235,198,208,209,223,201,152,132,158,147,156,244,220,208,220,196,210,210,235,248,235,255,252,236,252,220,248,236,229,230,160,188,166,171,164,204,244,248,244,236,250,250,195,217,253,240,229,252,243,249,224,211,133,135,140,140,156,207,209,205,206,195,169,143,133,139,145,129,159,164,188,150,157,138,145,152,156,135,182,152,154,146,212,200,234,231,232,128,160,172,160,184,166,166,159,133,169,164,177,168,191,181,172,159,183,179,185,147,189,167,181,241,235,247,248,245,99,69,75,69,91,75,73,114,102,76,67,84,75,66,74,81,124,84,84,93,91,77,114,82,70,86,16,12,22,27,20,124,100,104,100,124,106,106,83,73,109,96,117,108,99,105,112,67,115,119,125,79,123,109,111,116,125,125,48,44,54,59,52,92,4,8,4,28,10,10,51,41,13,0,21,12,3,9,16,35,19,23,29,58,11,12,8,18,31,53,25,20,26,19,55,20,62,46,47,38,60,54,108,112,98,111,96,8,40,36,40,48,62,62,7,29,49,60,41,48,55,61,36,23,63,59,49,22,223,216,220,198,195,233,197,200,206,199,227,192,210,194,195,202,200,194,232,216,204,203,213,222,219,195,209,197,223,217,211,246,255,248,252,230,227,201,229,232,238,231,196,228,224,238,234,236,238,242,247,247,190,162,188,177,178,218,254,242,250,226,240,240,181,175,135,138,155,130,137,131,150,165,137,141,131,164,145,150,142,148,149,191,151,154,144,153,182,150,150,152,152,158,128,156,165,165,232,244,238,227,236,132,172,160,172,180,162,162,155,129,181,184,173,180,187,177,168,155,187,191,181,146,163,164,160,186,71,109,65,76,66,75,124,95,71,80,69,85,6,26,4,9,26,114,86,90,82,74,88,88,109,119,95,82,67,90,81,91,126,77,97,101,107,76,121,126,118,108,109,71,111,98,104,97,76,122,116,108,123,63,33,61,62,51,89,127,117,123,97,113,15,52,44,6,13,26,1,8,12,23,35,14,8,19,1,11,14,36,59,24,29,23,25,45,19,7,24,81,75,87,48,26,41,62,37,44,32,59,10,36,46,38,3,46,40,51,33,61,46,26,40,48,29,51,53,56,60,39,112,108,118,123,116,0,217,206,218,137,147,143,128,141,247,208,197,211,239,195,132,152,154,151,152,244,223,203,200,216,192,147,141,145,154,151,242,218,230,239,237,251,222,238,248,229,162,190,160,173,166,200,230,239,255,248,236,201,255,235,244,189,175,179,188,177,213,248,250,225,143,133,156,201,211,207,192,205,178,130,146,132,136,147,196,216,218,171,189,183,186,182,178,186,162,150,158,149,159,153,147,188,132,230,152,155,129,136,158,136,145,144,137,175,230,151,182,170,189,169,189,170,173,144,146,240,154,156,156,149,153,185,244,157,69,71,76,109,97,97,105,105,77,77,69,98,103,105,103,96,118,126,124,122,95,81,95,88,94,86,84,112,82,83,70,80,121,120,40,111,97,125,44,64,99,119,116,100,116,39,64,74,89,72,54};
            // Each byte is XORed with its position and 170 and written back in place. Only the low
            // eight bits of the position count once it is cast to byte: at position 300 the key is
            // (300 & 255) ^ 170 = 44 ^ 170 = 134.
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = (byte)(Data[i] ^ i ^ 170);
            }
        }
    }
}
