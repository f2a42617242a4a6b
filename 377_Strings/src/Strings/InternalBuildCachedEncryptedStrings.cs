/*|!-----------------------------------------------!|*/
/*|!         BUILD-GENERATED FILE                  !|*/
/*|!              DO NOT EDIT!                     !|*/
/*|!-----------------------------------------------!|*/
using System;using System.Runtime.InteropServices;using System.Text;
namespace Strings{using static System.Convert;[StructLayout(LayoutKind.Auto,CharSet=CharSet.Auto),]internal class StringTable{
    internal static byte[] EncodedData;
    internal static string[] CachedStrings;

        static string Decode(int index, int offset, int length) {var s = Encoding.UTF8.GetString(EncodedData, offset, length);
            CachedStrings[index] = s;
            return s;
        }
    
public static string GetBuildDateText() {return CachedStrings[0] ?? Decode(0, 0, 26);}public static string GetVersionText() {return CachedStrings[1] ?? Decode(1, 26, 13);}public static string GetInstallerUrl() {return CachedStrings[2] ?? Decode(2, 39, 28);}public static string GetExpectedInstallPath() {return CachedStrings[3] ?? Decode(3, 67, 85);}static StringTable() {CachedStrings = new string[4];
EncodedData = new byte[] {155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 229, 246, 247, 240, 242, 188, 168, 171, 228, 241, 250, 182, 244, 237, 176, 239, 238, 255, 224, 246, 228, 250, 251, 231, 240, 158, 158, 152, 170, 212, 179, 188, 159, 141, 132, 146, 128, 139, 199, 162, 140, 150, 158, 139, 217, 214, 135, 196, 203, 219, 175, 189, 152, 149, 133, 155, 134, 165, 173, 188, 233, 157, 158, 128, 237, 145, 166, 178, 183, 163, 181, 228, 136, 187, 181, 185, 190, 187, 178, 185, 179, 166, 243, 131, 165, 163, 179, 189, 186, 10, 26, 16, 117, 109, 64, 65, 64, 77, 77, 23, 125, 111, 99, 97, 121, 73, 72, 85, 74, 16, 90, 68, 88};
for (int i= 0; i< EncodedData.Length; i++) EncodedData[i]^=(byte)(i^170);
        
}}}
