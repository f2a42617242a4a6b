/*
 * Holds 123 strings as one masked UTF-8 byte block and hands each one out through its own static
 * accessor. The static constructor unmasks the whole block in place, once, before any member of
 * the class can be used. It does this by XORing every byte with its own position and a fixed
 * constant. Each accessor carries a fixed slot index, byte offset and byte length. On its first
 * call it decodes that slice through GetStringResource and stores the string in the shared slot
 * array, and later calls return the stored string. The slices sit back to back, so every offset
 * equals the previous offset plus the previous length.
 */
namespace UniversalMigrator.Extract.TorlaRo
{
        #region "Strings"
        
    /// <summary>
    /// The class declares only static fields and no instance fields, so this layout attribute has
    /// no instance data to arrange. All behaviour goes through the static members below, which
    /// share the two static arrays.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringResources
    {        
                #region "Constructor"

        /// <summary>
        /// The runtime runs this static constructor exactly once, before the first access to any
        /// static member. So every accessor sees the byte block already unmasked and the slot array
        /// already allocated. If anything here throws, the type becomes unusable and later accesses
        /// raise TypeInitializationException.
        /// </summary>
        static StringResources()
        {
            // The slot array has one entry per accessor, indices 0 through 122. Every entry starts
            // as null, and the accessors use null to mean "not decoded yet". Adding a string needs
            // a larger size here, a new slice appended to the byte block, and an accessor using
            // the next index.
            _stringResources = new string[123];
            // This block holds the masked bytes of all 123 strings, concatenated with no
            // separators or length prefixes. The boundaries exist only as the offset and length
            // pairs passed by the accessors. The last slice ends at byte 2979, so editing any byte
            // value or count here shifts or corrupts every string whose slice lies at or after
            // that point.
            _stringResourceBytes = new byte[]{ 209, 208, 136, 224, 192, 223, 217, 217, 130, 158, 128, 218, 
150, 218, 136, 133, 243, 213, 222, 214, 158, 130, 156, 198, 131, 206, 144, 204, 
203, 204, 207, 149, 242, 171, 181, 169, 245, 191, 241, 161, 162, 250, 160, 188, 
166, 252, 181, 248, 186, 230, 229, 226, 229, 191, 160, 163, 250, 204, 207, 197, 
228, 246, 250, 230, 154, 138, 154, 140, 128, 155, 165, 137, 135, 141, 148, 136, 
128, 142, 129, 151, 202, 219, 197, 217, 133, 207, 129, 209, 210, 160, 133, 147, 
176, 158, 145, 153, 174, 235, 245, 233, 181, 254, 177, 237, 191, 190, 187, 186, 
230, 142, 160, 229, 231, 251, 163, 233, 163, 243, 252, 146, 176, 185, 181, 178, 
162, 158, 176, 245, 23, 11, 83, 24, 83, 15, 81, 80, 89, 88, 0, 89, 
6, 26, 4, 94, 10, 70, 20, 25, 127, 83, 80, 29, 15, 19, 75, 0, 
75, 23, 73, 72, 113, 112, 40, 53, 48, 103, 83, 82, 86, 113, 97, 111, 
117, 119, 101, 119, 127, 117, 108, 80, 122, 122, 114, 105, 123, 117, 121, 116, 
100, 39, 52, 40, 74, 16, 88, 20, 66, 79, 42, 4, 16, 16, 20, 65, 
91, 71, 31, 84, 7, 91, 5, 4, 5, 4, 92, 65, 76, 27, 47, 46, 
34, 5, 21, 27, 57, 59, 41, 59, 43, 33, 56, 4, 38, 38, 46, 53, 
47, 33, 45, 32, 40, 106, 120, 100, 126, 36, 108, 32, 126, 115, 28, 48, 
37, 35, 116, 104, 138, 208, 153, 212, 142, 210, 209, 214, 217, 131, 156, 159, 
206, 248, 251, 241, 200, 218, 214, 202, 206, 222, 206, 216, 220, 199, 249, 213, 
211, 217, 192, 220, 236, 226, 237, 251, 188, 175, 177, 173, 249, 179, 253, 173, 
166, 209, 229, 233, 243, 255, 215, 251, 244, 250, 255, 233, 219, 247, 227, 177, 
171, 183, 239, 164, 151, 203, 149, 148, 149, 148, 204, 209, 220, 139, 191, 190, 
178, 149, 133, 139, 137, 139, 153, 139, 155, 145, 136, 180, 150, 150, 158, 133, 
159, 145, 157, 144, 184, 248, 232, 244, 238, 180, 252, 176, 238, 227, 143, 163, 
172, 162, 167, 177, 147, 191, 171, 249, 227, 255, 167, 236, 175, 243, 173, 172, 
231, 230, 251, 231, 26, 4, 26, 25, 28, 25, 12, 28, 20, 25, 17, 17, 
28, 23, 19, 5, 23, 11, 14, 3, 14, 15, 14, 11, 28, 2, 1, 31, 
4, 7, 26, 4, 60, 58, 56, 87, 38, 48, 48, 70, 103, 122, 62, 47, 
44, 46, 88, 114, 48, 71, 67, 49, 33, 35, 74, 124, 126, 102, 117, 47, 
56, 61, 61, 73, 55, 79, 88, 34, 11, 22, 58, 12, 14, 22, 5, 51, 
35, 32, 33, 61, 37, 63, 61, 63, 63, 42, 48, 41, 45, 62, 49, 37, 
53, 63, 43, 33, 3, 6, 13, 6, 27, 27, 13, 61, 43, 0, 44, 40, 
35, 41, 48, 4, 47, 47, 48, 60, 48, 43, 53, 62, 51, 39, 57, 62, 
56, 22, 51, 48, 196, 223, 253, 218, 203, 221, 237, 216, 214, 203, 197, 207, 
210, 206, 199, 196, 206, 210, 215, 215, 255, 216, 217, 211, 198, 242, 192, 216, 
245, 219, 221, 208, 228, 255, 193, 231, 232, 224, 205, 234, 231, 237, 244, 204, 
239, 224, 246, 228, 238, 242, 247, 247, 219, 241, 251, 244, 252, 246, 223, 225, 
226, 254, 251, 251, 153, 203, 147, 201, 194, 207, 173, 152, 150, 139, 143, 147, 
143, 157, 133, 145, 147, 148, 150, 166, 173, 151, 157, 143, 150, 211, 205, 209, 
218, 215, 181, 128, 190, 163, 167, 187, 167, 181, 173, 185, 171, 172, 174, 158, 
135, 183, 173, 134, 182, 178, 189, 183, 170, 172, 252, 224, 242, 255, 240, 144, 
163, 163, 188, 186, 88, 66, 82, 72, 90, 70, 67, 67, 125, 97, 79, 85, 
101, 75, 77, 70, 81, 94, 74, 25, 3, 31, 16, 29, 115, 70, 68, 89, 
89, 69, 93, 79, 107, 127, 97, 102, 96, 80, 89, 127, 110, 74, 110, 119, 
105, 108, 97, 119, 69, 88, 121, 122, 118, 122, 76, 124, 102, 123, 48, 44, 
54, 59, 52, 84, 31, 31, 0, 6, 28, 6, 22, 12, 22, 10, 15, 15, 
57, 50, 23, 0, 8, 8, 88, 68, 94, 83, 92, 60, 7, 7, 24, 30, 
4, 30, 14, 20, 62, 34, 39, 39, 17, 14, 47, 46, 39, 48, 51, 21, 
41, 44, 33, 43, 41, 123, 101, 121, 114, 127, 21, 51, 49, 63, 37, 53, 
51, 8, 23, 32, 217, 223, 199, 196, 225, 205, 198, 200, 193, 215, 228, 196, 
192, 206, 202, 204, 206, 210, 215, 215, 158, 130, 156, 145, 146, 250, 222, 210, 
218, 194, 208, 208, 213, 200, 253, 250, 250, 224, 225, 194, 224, 233, 229, 226, 
242, 206, 234, 246, 238, 250, 246, 250, 251, 191, 161, 189, 190, 179, 217, 255, 
245, 251, 225, 241, 143, 180, 189, 154, 139, 157, 204, 208, 194, 207, 192, 168, 
136, 132, 136, 144, 158, 158, 167, 186, 145, 145, 136, 156, 145, 135, 179, 144, 
130, 146, 147, 154, 184, 178, 232, 244, 238, 227, 236, 132, 172, 160, 172, 180, 
162, 162, 155, 134, 181, 181, 172, 184, 189, 171, 159, 188, 166, 182, 183, 190, 
164, 174, 132, 180, 88, 95, 65, 74, 71, 95, 77, 89, 75, 77, 71, 98, 
73, 73, 80, 68, 89, 79, 24, 4, 30, 19, 28, 116, 92, 80, 92, 68, 
82, 82, 107, 118, 101, 101, 124, 104, 109, 123, 44, 48, 34, 47, 32, 72, 
104, 100, 104, 112, 126, 126, 71, 90, 113, 113, 104, 124, 113, 103, 94, 126, 
98, 114, 52, 40, 74, 71, 72, 32, 0, 12, 0, 24, 6, 6, 63, 34, 
9, 9, 16, 4, 25, 15, 59, 12, 13, 11, 19, 16, 52, 26, 21, 29, 
18, 51, 17, 19, 35, 37, 33, 61, 39, 32, 34, 109, 127, 99, 108, 97, 
15, 41, 39, 41, 47, 63, 61, 6, 29, 48, 50, 41, 51, 48, 36, 18, 
35, 36, 32, 58, 199, 237, 193, 204, 194, 203, 252, 223, 199, 208, 197, 213, 
134, 154, 132, 137, 154, 242, 214, 218, 210, 202, 216, 216, 237, 240, 223, 223, 
194, 214, 215, 193, 201, 254, 251, 253, 225, 226, 202, 228, 231, 239, 228, 215, 
231, 235, 241, 224, 186, 166, 184, 181, 190, 214, 242, 254, 254, 230, 244, 244, 
201, 212, 251, 251, 158, 138, 139, 157, 190, 135, 131, 131, 135, 173, 149, 140, 
132, 130, 150, 197, 199, 219, 212, 217, 183, 145, 159, 145, 135, 151, 149, 174, 
181, 152, 154, 129, 171, 168, 188, 140, 163, 174, 165, 161, 131, 167, 164, 179, 
163, 180, 183, 229, 231, 251, 244, 249, 151, 177, 191, 177, 167, 183, 181, 142, 
149, 184, 186, 161, 75, 72, 92, 126, 75, 77, 109, 73, 70, 81, 69, 82, 
85, 7, 25, 5, 22, 27, 113, 87, 93, 83, 73, 89, 87, 108, 115, 94, 
88, 67, 85, 86, 126, 91, 103, 122, 122, 110, 96, 76, 102, 103, 114, 100, 
117, 116, 36, 56, 58, 55, 56, 80, 112, 124, 112, 104, 118, 118, 79, 65, 
100, 118, 119, 97, 3, 8, 13, 40, 28, 10, 13, 77, 95, 67, 76, 65, 
47, 9, 7, 9, 15, 31, 29, 38, 51, 30, 8, 9, 23, 1, 35, 5, 
23, 16, 17, 85, 119, 107, 100, 105, 7, 33, 47, 33, 55, 39, 37, 30, 
11, 38, 48, 49, 63, 41, 120, 100, 126, 115, 124, 20, 60, 48, 60, 36, 
50, 50, 11, 24, 203, 223, 220, 204, 220, 225, 195, 217, 199, 131, 157, 129, 
138, 135, 237, 203, 217, 215, 205, 221, 219, 224, 241, 220, 198, 199, 213, 195, 
230, 214, 198, 193, 227, 232, 225, 249, 239, 251, 229, 227, 229, 214, 243, 228, 
244, 167, 185, 165, 182, 187, 209, 247, 253, 243, 233, 249, 247, 204, 221, 240, 
226, 227, 241, 231, 186, 138, 154, 157, 135, 140, 133, 157, 131, 151, 137, 143, 
129, 164, 139, 139, 142, 154, 155, 141, 222, 194, 220, 209, 210, 186, 158, 146, 
154, 130, 144, 144, 149, 134, 169, 189, 186, 170, 190, 142, 183, 176, 180, 174, 
171, 129, 173, 160, 182, 191, 156, 188, 184, 182, 178, 180, 166, 186, 191, 191, 
246, 234, 244, 249, 10, 98, 70, 74, 66, 90, 72, 72, 125, 110, 65, 85, 
82, 66, 86, 102, 79, 72, 76, 86, 83, 121, 85, 88, 94, 87, 96, 67, 
83, 68, 81, 65, 42, 54, 40, 37, 46, 70, 98, 110, 110, 118, 100, 100, 
89, 74, 101, 113, 110, 126, 106, 90, 107, 108, 104, 114, 127, 85, 121, 116, 
122, 115, 66, 116, 6, 30, 13, 73, 83, 79, 64, 77, 43, 13, 3, 13, 
19, 3, 1, 58, 59, 9, 49, 23, 8, 16, 21, 30, 23, 83, 77, 81, 
90, 87, 61, 27, 41, 39, 61, 45, 43, 16, 13, 63, 11, 45, 54, 46, 
47, 36, 33, 23, 63, 55, 57, 45, 59, 59, 31, 50, 60, 39, 49, 50, 
34, 119, 105, 117, 134, 139, 225, 199, 205, 195, 217, 201, 199, 252, 225, 211, 
239, 201, 210, 202, 211, 216, 221, 235, 219, 211, 221, 201, 215, 215, 253, 208, 
194, 195, 209, 199, 170, 182, 168, 165, 174, 198, 226, 238, 238, 246, 228, 228, 
217, 196, 229, 233, 255, 245, 252, 248, 236, 218, 242, 233, 224, 234, 176, 172, 
182, 187, 180, 220, 132, 136, 132, 156, 138, 138, 179, 174, 131, 143, 133, 143, 
130, 134, 150, 160, 148, 143, 138, 128, 172, 154, 144, 156, 134, 150, 148, 178, 
153, 153, 128, 148, 169, 191, 232, 244, 238, 227, 236, 132, 172, 160, 172, 180, 
162, 162, 155, 134, 187, 183, 189, 183, 186, 190, 174, 152, 188, 167, 162, 168, 
132, 178, 184, 180, 94, 78, 76, 100, 79, 91, 88, 72, 80, 3, 29, 1, 
10, 7, 109, 75, 89, 87, 77, 93, 91, 96, 127, 92, 94, 86, 94, 85, 
87, 69, 113, 91, 126, 121, 113, 89, 111, 125, 120, 100, 97, 106, 112, 96, 
114, 110, 106, 98, 89, 116, 118, 109, 127, 124, 104, 61, 47, 51, 60, 49, 
95, 121, 119, 121, 31, 15, 13, 54, 45, 14, 0, 8, 12, 7, 1, 19, 
35, 9, 16, 23, 3, 43, 25, 11, 10, 22, 31, 20, 2, 18, 4, 24, 
24, 16, 33, 6, 47, 57, 104, 116, 110, 99, 108, 4, 44, 32, 44, 52, 
34, 34, 27, 17, 59, 40, 51, 28, 48, 43, 46, 36, 114, 110, 112, 125, 
118, 30, 58, 54, 198, 222, 204, 204, 241, 251, 205, 222, 201, 230, 206, 213, 
212, 222, 246, 192, 214, 218, 204, 220, 218, 252, 211, 211, 198, 210, 211, 197, 
150, 138, 148, 153, 170, 194, 230, 234, 226, 250, 232, 232, 221, 215, 225, 242, 
237, 194, 234, 241, 232, 226, 202, 252, 242, 254, 232, 248, 246, 222, 241, 229, 
226, 242, 230, 181, 215, 203, 196, 201, 167, 129, 143, 129, 151, 135, 133, 190, 
178, 134, 151, 142, 191, 149, 140, 139, 135, 190, 143, 142, 155, 148, 158, 148, 
146, 163, 155, 182, 165, 165, 188, 168, 173, 187, 236, 240, 226, 239, 224, 136, 
168, 164, 168, 176, 190, 190, 135, 141, 191, 172, 183, 152, 188, 167, 162, 168, 
151, 164, 167, 188, 77, 69, 77, 77, 122, 64, 121, 94, 71, 81, 0, 28, 
6, 11, 4, 108, 84, 88, 84, 76, 90, 90, 99, 124, 81, 71, 89, 71, 
95, 67, 77, 97, 107, 108, 40, 52, 46, 35, 44, 68, 108, 96, 108, 116, 
98, 98, 91, 68, 121, 111, 113, 111, 119, 107, 101, 73, 115, 116, 66, 116, 
122, 118, 96, 112, 14, 63, 1, 4, 11, 46, 15, 25, 11, 21, 9, 21, 
31, 71, 89, 69, 86, 91, 49, 23, 29, 19, 9, 25, 23, 44, 49, 18, 
2, 30, 2, 28, 62, 50, 28, 40, 41, 29, 41, 33, 35, 55, 37, 37, 
3, 63, 52, 32, 52, 40, 61, 24, 61, 43, 53, 43, 59, 39, 41, 113, 
107, 119, 120, 117, 227, 197, 203, 197, 219, 203, 201, 242, 227, 192, 212, 200, 
208, 206, 208, 220, 238, 218, 223, 235, 219, 211, 221, 201, 215, 215, 246, 212, 
211, 246, 215, 193, 227, 253, 225, 253, 247, 175, 177, 173, 174, 163, 201, 239, 
229, 235, 241, 225, 255, 196, 204, 240, 243, 250, 221, 254, 230, 250, 230, 248, 
226, 238, 180, 168, 202, 199, 200, 160, 128, 140, 128, 152, 134, 134, 191, 164, 
158, 151, 129, 139, 137, 158, 185, 154, 138, 150, 138, 148, 134, 138, 208, 204, 
214, 219, 212, 188, 164, 168, 164, 188, 170, 170, 147, 139, 167, 166, 129, 162, 
178, 174, 178, 172, 174, 162, 248, 228, 254, 243, 252, 148, 188, 176, 188, 164, 
178, 178, 139, 145, 69, 72, 93, 68, 75, 65, 88, 107, 77, 79, 68, 68, 
84, 7, 25, 5, 22, 27, 113, 87, 93, 83, 73, 89, 87, 108, 116, 94, 
85, 66, 89, 80, 100, 127, 78, 96, 98, 106, 44, 48, 34, 47, 32, 72, 
104, 100, 104, 112, 126, 126, 71, 93, 113, 124, 105, 112, 119, 125, 100, 87, 
127, 123, 113, 67, 15, 25, 27, 0, 1, 1, 76, 80, 66, 79, 64, 40, 
8, 4, 8, 16, 30, 30, 39, 61, 17, 28, 9, 16, 23, 29, 4, 55, 
31, 27, 17, 35, 47, 57, 59, 32, 33, 33, 2, 34, 54, 38, 96, 124, 
102, 107, 100, 12, 52, 56, 52, 44, 58, 58, 3, 25, 61, 48, 37, 60, 
51, 57, 32, 22, 197, 197, 220, 204, 192, 219, 243, 238, 195, 192, 200, 196, 
246, 198, 208, 205, 154, 134, 152, 149, 158, 246, 210, 222, 222, 198, 212, 212, 
233, 244, 219, 216, 231, 254, 230, 224, 237, 238, 248, 228, 237, 237, 160, 188, 
166, 171, 164, 204, 244, 248, 244, 236, 250, 250, 195, 222, 253, 254, 253, 228, 
248, 254, 247, 244, 158, 130, 135, 135, 190, 142, 158, 153, 139, 128, 137, 145, 
135, 147, 141, 139, 157, 190, 149, 152, 151, 147, 189, 153, 150, 129, 149, 130, 
133, 215, 201, 213, 230, 235, 129, 167, 173, 163, 185, 169, 167, 156, 131, 174, 
171, 170, 177, 171, 179, 184, 185, 173, 183, 176, 178, 143, 183, 191, 177, 165, 
179, 179, 151, 186, 68, 95, 73, 74, 90, 15, 17, 13, 14, 3, 105, 79, 
69, 75, 81, 65, 95, 100, 123, 86, 83, 82, 73, 83, 91, 80, 81, 69, 
95, 88, 90, 103, 111, 103, 105, 125, 107, 107, 65, 108, 118, 119, 101, 115, 
38, 58, 36, 41, 58, 82, 118, 122, 114, 106, 120, 120, 77, 80, 127, 124, 
123, 98, 122, 124, 9, 10, 28, 0, 1, 1, 62, 8, 14, 2, 20, 4, 
2, 35, 11, 6, 15, 22, 29, 23, 10, 57, 21, 17, 23, 83, 77, 81, 
55, 20, 0, 28, 60, 46, 1, 39, 56, 32, 37, 46, 39, 0, 53, 50, 
50, 40, 41, 10, 56, 49, 61, 58, 42, 28, 51, 51, 38, 50, 51, 37, 
6, 25, 23, 20, 205, 206, 198, 221, 237, 192, 194, 217, 199, 219, 212, 224, 
214, 206, 231, 201, 211, 222, 214, 205, 158, 130, 156, 252, 230, 231, 241, 242, 
254, 250, 241, 251, 222, 216, 201, 221, 218, 206, 207, 197, 207, 198, 206, 213, 
213, 216, 199, 202, 215, 214, 205, 215, 215, 220, 221, 201, 219, 220, 222, 194, 
251, 228, 243, 208, 167, 170, 161, 165, 189, 193, 161, 172, 182, 183, 165, 179, 
181, 164, 171, 171, 174, 186, 187, 173, 173, 175, 178, 190, 161, 177, 185, 189, 
186, 164, 176, 154, 169, 190, 165, 172, 160, 187, 138, 164, 174, 166, 131, 174, 
168, 179, 161, 189, 174, 137, 183, 182, 170, 150, 184, 253, 239, 243, 252, 241, 
132, 184, 187, 161, 126, 82, 88, 76, 14, 18, 12, 1, 2, 101, 79, 77, 
66, 66, 86, 117, 91, 79, 80, 25, 3, 31, 16, 29, 125, 81, 90, 84, 
85, 67, 100, 84, 126, 99, 40, 52, 46, 35, 44, 78, 109, 109, 116, 100, 
104, 115, 36, 56, 58, 55, 56, 73, 127, 109, 121, 115, 102, 51, 45, 49, 
39, 37, 93, 91, 46, 34, 62, 32, 42, 58, 45, 33, 83, 83, 80, 80, 
92, 86, 84, 85, 74, 75, 76, 64, 63, 19, 16, 60, 21, 20, 2, 20, 
17, 22, 0, 16, 12, 34, 36, 44, 29, 54, 63, 57, 39, 46, 5, 47, 
50, 53, 61, 15, 41, 52, 54, 31, 55, 45, 47, 41, 114, 110, 112, 125, 
118, 27, 53, 38, 222, 139, 149, 137, 130, 143, 237, 193, 206, 131, 157, 129, 
138, 135, 235, 199, 208, 222, 219, 205, 247, 219, 207, 157, 143, 147, 224, 255, 
245, 196, 155, 251, 235, 255, 224, 232, 224, 230, 233, 225, 167, 177, 176, 164, 
180, 183, 161, 183, 170, 200, 251, 246, 234, 235, 179, 205, 224, 246, 230, 248, 
249, 226, 231, 176, 216, 219, 171, 136, 157, 138, 188, 163, 161, 144, 207, 175, 
135, 147, 140, 132, 148, 146, 157, 149, 219, 205, 204, 216, 192, 195, 213, 195, 
198, 164, 151, 154, 190, 191, 129, 167, 184, 160, 165, 174, 167, 227, 176, 165, 
160, 142, 138, 147, 149, 146, 155, 156, 141, 241, 172, 185, 180, 177, 233, 227, 
229, 225, 227, 237, 29, 6, 24, 29, 26, 27, 1, 25, 23, 27, 67, 12, 
68, 66, 65, 67, 23, 90, 94, 1, 10, 9, 93, 12, 81, 7, 7, 3, 
4, 126, 90, 65, 107, 96, 109};
            // The loop walks the whole block once and rewrites each byte in place. No copy is
            // made, so after the constructor the field holds plain UTF-8 bytes. Running the loop a
            // second time would apply the same mask again and restore the masked values, because
            // XOR with the same key undoes itself.
            for (int index = 0; index < _stringResourceBytes.Length; index++)
            {
                // The key for each byte is its position XOR 170, and the cast to byte keeps only
                // the low eight bits. So positions repeat their key every 256 bytes. For example,
                // position 300 contributes 300 & 255 = 44, and 44 XOR 170 = 134, the same key used
                // at position 44. The XOR result already fits in a byte, so the cast loses no
                // data.
                _stringResourceBytes[index] = (byte)(_stringResourceBytes[index] ^ index ^ 170);
            }
        }
        
                #endregion

        /// <summary>
        /// After the static constructor finishes, this holds the unmasked UTF-8 bytes that every
        /// accessor slices. It is internal and writable from anywhere in the assembly. A change
        /// made after startup affects only strings not yet cached, because cached slots are never
        /// re-read from these bytes.
        /// </summary>
        internal static byte[] _stringResourceBytes;

        /// <summary>
        /// This is the per-index cache filled lazily by GetStringResource; a null entry means that
        /// string has not been decoded yet. It is internal and writable within the assembly.
        /// Setting an entry to null forces a fresh decode on the next call, and setting it to
        /// another string makes the accessor return that string instead.
        /// </summary>
        internal static string[] _stringResources;
        
        /// <summary>
        /// This decodes one slice and caches it. It returns the string so an accessor can use the
        /// result directly in its null-coalescing expression. The index must be below 123, or the
        /// array store throws IndexOutOfRangeException. The offset and length must lie inside the
        /// byte block, or the decoding call throws ArgumentOutOfRangeException. Nothing checks that
        /// the index and slice belong together; that pairing lives only in the accessors.
        /// </summary>
        private static string GetStringResource(int index, int offset, int length)
        {
            // The length counts bytes, not characters. A slice containing multi-byte UTF-8
            // sequences yields a string shorter than its byte length. A length of zero yields an
            // empty string. Byte sequences that are not valid UTF-8 are replaced with the
            // replacement character by the shared UTF8 encoding rather than raising an error.
            string value = System.Text.Encoding.UTF8.GetString(_stringResourceBytes, offset, length);
            // The value is stored before it is returned, so the caller's next call finds a
            // non-null slot and skips decoding. Nothing locks here. Two threads making a first
            // call at the same moment can each decode the slice and each store an equal string,
            // with the later store remaining in the slot.
            _stringResources[index] = value;
            // The same instance just cached is returned, so the first call and all later calls
            // hand back the identical string object unless the slot is replaced in between.
            return value;
        }
        
        /// <summary>
        /// Every accessor below follows one pattern. It reads its own slot, and if the slot is
        /// null, decodes its fixed slice and caches it. This first slice starts at byte 0 and takes
        /// 29 bytes, so it covers bytes 0 to 28. The next accessor then starts at 29.
        /// </summary>
        public static string UI_INF_Convert()
        {
            return _stringResources[0] ?? GetStringResource(0, 0, 29);
        }
        
        /// <summary>
        /// Slot 1 starts where slot 0 ended: 0 + 29 = 29. It takes 22 bytes, so it ends at byte 50,
        /// and slot 2 starts at 51.
        /// </summary>
        public static string UI_EXE_Convert()
        {
            return _stringResources[1] ?? GetStringResource(1, 29, 22);
        }
        
        /// <summary>
        /// Slot 2 reads 55 bytes from offset 51 (29 + 22), covering bytes 51 to 105. This is one of
        /// the longer slices in the first group.
        /// </summary>
        public static string UI_INF_ConvertFrom()
        {
            return _stringResources[2] ?? GetStringResource(2, 51, 55);
        }
        
        /// <summary>
        /// Slot 3 starts at 106 = 51 + 55 and takes 30 bytes, leaving offset 136 for slot 4.
        /// </summary>
        public static string UI_INF_ConvertTo()
        {
            return _stringResources[3] ?? GetStringResource(3, 106, 30);
        }
        
        /// <summary>
        /// Slot 4 reads 24 bytes from offset 136, ending at byte 159.
        /// </summary>
        public static string UI_INF_ExtractModel()
        {
            return _stringResources[4] ?? GetStringResource(4, 136, 24);
        }
        
        /// <summary>
        /// Slot 5 starts at 160 = 136 + 24 and reads 52 bytes, so slot 6 begins at 212.
        /// </summary>
        public static string UI_INF_ModelAssemblyPath()
        {
            return _stringResources[5] ?? GetStringResource(5, 160, 52);
        }
        
        /// <summary>
        /// Slot 6 reads 51 bytes from 212. Its accessor name differs from the slot 17 accessor only
        /// in its prefix, but the two read different slices and are cached separately.
        /// </summary>
        public static string UI_INF_UseTorlaRoConnectivity()
        {
            return _stringResources[6] ?? GetStringResource(6, 212, 51);
        }
        
        /// <summary>
        /// Slot 7 covers 61 bytes from offset 263 (212 + 51), ending at byte 323.
        /// </summary>
        public static string UI_INF_ShowSensitiveData()
        {
            return _stringResources[7] ?? GetStringResource(7, 263, 61);
        }
        
        /// <summary>
        /// Slot 8 reads 56 bytes starting at 324 = 263 + 61.
        /// </summary>
        public static string UI_INF_ShouldComputeChecksums()
        {
            return _stringResources[8] ?? GetStringResource(8, 324, 56);
        }
        
        /// <summary>
        /// Slot 9 reads 26 bytes from 380 = 324 + 56.
        /// </summary>
        public static string UI_INF_InputFormat()
        {
            return _stringResources[9] ?? GetStringResource(9, 380, 26);
        }
        
        /// <summary>
        /// Slot 10 reads 13 bytes from 406 = 380 + 26, ending at byte 418.
        /// </summary>
        public static string UI_INF_OutputFormat()
        {
            return _stringResources[10] ?? GetStringResource(10, 406, 13);
        }
        
        /// <summary>
        /// Slot 11 reads 31 bytes from offset 419, so the next slice starts at 450.
        /// </summary>
        public static string UI_INF_or()
        {
            return _stringResources[11] ?? GetStringResource(11, 419, 31);
        }
        
        /// <summary>
        /// Slot 12 is a single byte at offset 450. If that byte is ASCII, the result is a
        /// one-character string. It is still cached like every other slot, so later calls skip
        /// decoding.
        /// </summary>
        public static string Resource12()
        {
            return _stringResources[12] ?? GetStringResource(12, 450, 1);
        }
        
        /// <summary>
        /// Slot 13 reads 3 bytes from 451 = 450 + 1.
        /// </summary>
        public static string Resource13()
        {
            return _stringResources[13] ?? GetStringResource(13, 451, 3);
        }
        
        /// <summary>
        /// Slot 14 reads 5 bytes from 454 = 451 + 3, ending at byte 458.
        /// </summary>
        public static string Resource14()
        {
            return _stringResources[14] ?? GetStringResource(14, 454, 5);
        }
        
        /// <summary>
        /// Slot 15 starts at 459 = 454 + 5 and reads 27 bytes.
        /// </summary>
        public static string UI_EXE_file()
        {
            return _stringResources[15] ?? GetStringResource(15, 459, 27);
        }
        
        /// <summary>
        /// Slot 16 reads 28 bytes from 486 = 459 + 27.
        /// </summary>
        public static string UI_EXE_ConvertTo()
        {
            return _stringResources[16] ?? GetStringResource(16, 486, 28);
        }
        
        /// <summary>
        /// Slot 17 reads 23 bytes from 514, a different slice from the one behind the slot 6
        /// accessor.
        /// </summary>
        public static string UI_EXE_UseTorlaRoConnectivity()
        {
            return _stringResources[17] ?? GetStringResource(17, 514, 23);
        }
        
        /// <summary>
        /// Slot 18 reads 18 bytes from 537 = 514 + 23.
        /// </summary>
        public static string UI_EXE_ShowSensitiveData()
        {
            return _stringResources[18] ?? GetStringResource(18, 537, 18);
        }
        
        /// <summary>
        /// Slot 19 reads 22 bytes from 555, ending at byte 576.
        /// </summary>
        public static string UI_EXE_ShouldComputeChecksums()
        {
            return _stringResources[19] ?? GetStringResource(19, 555, 22);
        }
        
        /// <summary>
        /// Slot 20 is a 3-byte slice at 577 = 555 + 22.
        /// </summary>
        public static string Resource20()
        {
            return _stringResources[20] ?? GetStringResource(20, 577, 3);
        }
        
        /// <summary>
        /// Slot 21 is 2 bytes at 580 = 577 + 3.
        /// </summary>
        public static string Resource21()
        {
            return _stringResources[21] ?? GetStringResource(21, 580, 2);
        }
        
        /// <summary>
        /// Slot 22 reads 22 bytes starting at 582 = 580 + 2.
        /// </summary>
        public static string Resource22()
        {
            return _stringResources[22] ?? GetStringResource(22, 582, 22);
        }
        
        /// <summary>
        /// Slot 23 reads 29 bytes from 604 = 582 + 22.
        /// </summary>
        public static string UI_EXE_InputFormat()
        {
            return _stringResources[23] ?? GetStringResource(23, 604, 29);
        }
        
        /// <summary>
        /// Slot 24 reads 29 bytes from 633 = 604 + 29, so slot 25 starts at 662.
        /// </summary>
        public static string UI_EXE_OutputFormat()
        {
            return _stringResources[24] ?? GetStringResource(24, 633, 29);
        }
        
        /// <summary>
        /// Slot 25 reads 39 bytes from 662, ending at byte 700.
        /// </summary>
        public static string UI_EXE_ModelAssemblyPath()
        {
            return _stringResources[25] ?? GetStringResource(25, 662, 39);
        }
        
        /// <summary>
        /// Slot 26 reads 24 bytes from 701 = 662 + 39.
        /// </summary>
        public static string UI_EXE_ExtractModel()
        {
            return _stringResources[26] ?? GetStringResource(26, 701, 24);
        }
        
        /// <summary>
        /// Slot 27 reads 31 bytes from 725 = 701 + 24, ending at byte 755.
        /// </summary>
        public static string UI_EXE_ConvertFrom()
        {
            return _stringResources[27] ?? GetStringResource(27, 725, 31);
        }
        
        /// <summary>
        /// Slot 28 starts the group of accessors whose names begin with z_. The contiguous layout
        /// continues unchanged: 35 bytes from offset 756.
        /// </summary>
        public static string z_UI_T04_3_Is_Restricted()
        {
            return _stringResources[28] ?? GetStringResource(28, 756, 35);
        }
        
        /// <summary>
        /// Slot 29 reads 33 bytes from 791 = 756 + 35.
        /// </summary>
        public static string z_UI_T04_4_Is_Disabled()
        {
            return _stringResources[29] ?? GetStringResource(29, 791, 33);
        }
        
        /// <summary>
        /// Slot 30 reads 17 bytes from 824 = 791 + 33.
        /// </summary>
        public static string z_UI_T04_5_Is_NotAllowed()
        {
            return _stringResources[30] ?? GetStringResource(30, 824, 17);
        }
        
        /// <summary>
        /// Slot 31 reads 28 bytes from 841 = 824 + 17.
        /// </summary>
        public static string z_UI_T04_6_Missing_Value()
        {
            return _stringResources[31] ?? GetStringResource(31, 841, 28);
        }
        
        /// <summary>
        /// Slot 32 reads 48 bytes from 869 = 841 + 28, ending at byte 916.
        /// </summary>
        public static string z_UI_T04_7_Not_Matching_Regex()
        {
            return _stringResources[32] ?? GetStringResource(32, 869, 48);
        }
        
        /// <summary>
        /// Slot 33 reads 20 bytes from 917.
        /// </summary>
        public static string z_UI_T04_8_Range_Received()
        {
            return _stringResources[33] ?? GetStringResource(33, 917, 20);
        }
        
        /// <summary>
        /// Slot 34 reads 24 bytes from 937 = 917 + 20.
        /// </summary>
        public static string z_UI_T04_9_Range_Rule()
        {
            return _stringResources[34] ?? GetStringResource(34, 937, 24);
        }
        
        /// <summary>
        /// Slot 35 reads 41 bytes from 961 = 937 + 24, so the next slice starts at 1002.
        /// </summary>
        public static string z_UI_T0A2_0_Invalid_Value_Title()
        {
            return _stringResources[35] ?? GetStringResource(35, 961, 41);
        }
        
        /// <summary>
        /// Slot 36 reads 37 bytes from 1002; slot 37 then begins at 1039.
        /// </summary>
        public static string z_UI_T0B0_0_Missing_Result_Title()
        {
            return _stringResources[36] ?? GetStringResource(36, 1002, 37);
        }
        
        /// <summary>
        /// Slot 37 reads 36 bytes from 1039, ending at byte 1074.
        /// </summary>
        public static string z_UI_T0B0_1_Missing_Result_Description()
        {
            return _stringResources[37] ?? GetStringResource(37, 1039, 36);
        }
        
        /// <summary>
        /// Slot 38 reads 31 bytes from 1075.
        /// </summary>
        public static string z_UI_T0D1_0_Check_Results_Title()
        {
            return _stringResources[38] ?? GetStringResource(38, 1075, 31);
        }
        
        /// <summary>
        /// Slot 39 reads 32 bytes from 1106 = 1075 + 31.
        /// </summary>
        public static string z_UI_T0E0_0_Operation_Stopped_Title()
        {
            return _stringResources[39] ?? GetStringResource(39, 1106, 32);
        }
        
        /// <summary>
        /// Slot 40 reads 30 bytes from 1138 = 1106 + 32.
        /// </summary>
        public static string z_UI_T0E2_0_Stat_Check_Enabled_Title()
        {
            return _stringResources[40] ?? GetStringResource(40, 1138, 30);
        }
        
        /// <summary>
        /// Slot 41 reads 33 bytes from 1168 = 1138 + 30.
        /// </summary>
        public static string z_UI_T0E2_1_Stat_Check_Disabled_Title()
        {
            return _stringResources[41] ?? GetStringResource(41, 1168, 33);
        }
        
        /// <summary>
        /// Slot 42 reads 25 bytes from 1201 = 1168 + 33.
        /// </summary>
        public static string z_UI_T0E4_0_Check_Log_Title()
        {
            return _stringResources[42] ?? GetStringResource(42, 1201, 25);
        }
        
        /// <summary>
        /// Slot 43 reads 24 bytes from 1226 = 1201 + 25.
        /// </summary>
        public static string z_UI_T0F2_0_Disable_Check_Title()
        {
            return _stringResources[43] ?? GetStringResource(43, 1226, 24);
        }
        
        /// <summary>
        /// Slot 44 reads 19 bytes from 1250.
        /// </summary>
        public static string z_UI_T0F2_1_Disable_Check_Description()
        {
            return _stringResources[44] ?? GetStringResource(44, 1250, 19);
        }
        
        /// <summary>
        /// Slot 45 reads 23 bytes from 1269 = 1250 + 19. Its name shares a stem with slot 44, but
        /// the slice and cache entry are separate.
        /// </summary>
        public static string z_UI_T0F2_4_Disable_Check_Description()
        {
            return _stringResources[45] ?? GetStringResource(45, 1269, 23);
        }
        
        /// <summary>
        /// Slot 46 reads 36 bytes from 1292 = 1269 + 23.
        /// </summary>
        public static string z_UI_T2C3_0_Property_Names_Missing_Title()
        {
            return _stringResources[46] ?? GetStringResource(46, 1292, 36);
        }
        
        /// <summary>
        /// Slot 47 reads 39 bytes from 1328 = 1292 + 36, ending at byte 1366.
        /// </summary>
        public static string z_UI_T0D3_0_Warn_Results_Exist_Title()
        {
            return _stringResources[47] ?? GetStringResource(47, 1328, 39);
        }
        
        /// <summary>
        /// Slot 48 reads 40 bytes from 1367.
        /// </summary>
        public static string z_UI_T0D3_1_Warn_Results_Exist_Description()
        {
            return _stringResources[48] ?? GetStringResource(48, 1367, 40);
        }
        
        /// <summary>
        /// Slot 49 reads 36 bytes from 1407 = 1367 + 40.
        /// </summary>
        public static string z_UI_T0F4_0_Stop_Check_Title()
        {
            return _stringResources[49] ?? GetStringResource(49, 1407, 36);
        }
        
        /// <summary>
        /// Slot 50 reads 35 bytes from 1443 = 1407 + 36.
        /// </summary>
        public static string z_UI_T0F4_1_Stop_Check_Description()
        {
            return _stringResources[50] ?? GetStringResource(50, 1443, 35);
        }
        
        /// <summary>
        /// Slot 51 reads 22 bytes from 1478 = 1443 + 35.
        /// </summary>
        public static string z_contextPrim010036_NoResul()
        {
            return _stringResources[51] ?? GetStringResource(51, 1478, 22);
        }
        
        /// <summary>
        /// Slot 52 reads 36 bytes from 1500 = 1478 + 22.
        /// </summary>
        public static string z_UI_T0A0_0_Invalid_Attributes_Title()
        {
            return _stringResources[52] ?? GetStringResource(52, 1500, 36);
        }
        
        /// <summary>
        /// Slot 53 reads 35 bytes from 1536.
        /// </summary>
        public static string z_UI_T0A0_1_Invalid_Attributes_Description()
        {
            return _stringResources[53] ?? GetStringResource(53, 1536, 35);
        }
        
        /// <summary>
        /// Slot 54 reads 26 bytes from 1571 = 1536 + 35.
        /// </summary>
        public static string z_UI_T0A2_2_Invalid_Value_Desc()
        {
            return _stringResources[54] ?? GetStringResource(54, 1571, 26);
        }
        
        /// <summary>
        /// Slot 55 reads 40 bytes from 1597 = 1571 + 26.
        /// </summary>
        public static string z_UI_T0C3_1_External_Software_Description()
        {
            return _stringResources[55] ?? GetStringResource(55, 1597, 40);
        }
        
        /// <summary>
        /// Slot 56 reads 39 bytes from 1637 = 1597 + 40.
        /// </summary>
        public static string z_UI_T0D0_0_Internal_Error_Title()
        {
            return _stringResources[56] ?? GetStringResource(56, 1637, 39);
        }
        
        /// <summary>
        /// Slot 57 reads 46 bytes from 1676 = 1637 + 39, ending at byte 1721.
        /// </summary>
        public static string z_UI_T0D0_1_Internal_Error_Description()
        {
            return _stringResources[57] ?? GetStringResource(57, 1676, 46);
        }
        
        /// <summary>
        /// Slot 58 reads 43 bytes from 1722.
        /// </summary>
        public static string z_UI_T0D2_0_Execution_Source_Title()
        {
            return _stringResources[58] ?? GetStringResource(58, 1722, 43);
        }
        
        /// <summary>
        /// Slot 59 reads 22 bytes from 1765 = 1722 + 43.
        /// </summary>
        public static string z_UI_T0E0_1_Operation_Stopped_Desc()
        {
            return _stringResources[59] ?? GetStringResource(59, 1765, 22);
        }
        
        /// <summary>
        /// Slot 60 reads 36 bytes from 1787 = 1765 + 22.
        /// </summary>
        public static string z_UI_T0F1_0_Enable_Check_Title()
        {
            return _stringResources[60] ?? GetStringResource(60, 1787, 36);
        }
        
        /// <summary>
        /// Slot 61 reads 35 bytes from 1823 = 1787 + 36.
        /// </summary>
        public static string z_UI_T0F1_2_Enable_Check_Description()
        {
            return _stringResources[61] ?? GetStringResource(61, 1823, 35);
        }
        
        /// <summary>
        /// Slot 62 reads 39 bytes from 1858 = 1823 + 35.
        /// </summary>
        public static string z_UI_T0F3_2_Do_Not_Disable_Check_Desc()
        {
            return _stringResources[62] ?? GetStringResource(62, 1858, 39);
        }
        
        /// <summary>
        /// Slot 63 reads 36 bytes from 1897 = 1858 + 39.
        /// </summary>
        public static string z_UI_T1191_0_Memory_Use_Exception_Title()
        {
            return _stringResources[63] ?? GetStringResource(63, 1897, 36);
        }
        
        /// <summary>
        /// Slot 64 reads 24 bytes from 1933, ending at byte 1956.
        /// </summary>
        public static string z_UI_T1191_1_Memory_Use_Exception_Desc()
        {
            return _stringResources[64] ?? GetStringResource(64, 1933, 24);
        }
        
        /// <summary>
        /// Slot 65 reads 43 bytes from 1957.
        /// </summary>
        public static string z_UI_T1B0_0_System_Restart_Load_Check_Title()
        {
            return _stringResources[65] ?? GetStringResource(65, 1957, 43);
        }
        
        /// <summary>
        /// Slot 66 reads 46 bytes from 2000 = 1957 + 43.
        /// </summary>
        public static string z_UI_T1B1_0_System_Restart_Desc()
        {
            return _stringResources[66] ?? GetStringResource(66, 2000, 46);
        }
        
        /// <summary>
        /// Slot 67 reads 42 bytes from 2046 = 2000 + 46.
        /// </summary>
        public static string z_UI_T2C4_0_Invalid_Relationships_Title()
        {
            return _stringResources[67] ?? GetStringResource(67, 2046, 42);
        }
        
        /// <summary>
        /// Slot 68 reads 25 bytes from 2088 = 2046 + 42.
        /// </summary>
        public static string z_UI_T2C4_1_Invalid_Relationships_Description()
        {
            return _stringResources[68] ?? GetStringResource(68, 2088, 25);
        }
        
        /// <summary>
        /// Slot 69 reads 28 bytes from 2113 = 2088 + 25.
        /// </summary>
        public static string z_UI_T2D3_0_HINT_Limited_Results_Title()
        {
            return _stringResources[69] ?? GetStringResource(69, 2113, 28);
        }
        
        /// <summary>
        /// Slot 70 reads 24 bytes from 2141.
        /// </summary>
        public static string z_UI_T2D3_1_HINT_Limited_Results_Description()
        {
            return _stringResources[70] ?? GetStringResource(70, 2141, 24);
        }
        
        /// <summary>
        /// Slot 71 reads 27 bytes from 2165 = 2141 + 24.
        /// </summary>
        public static string z_UI_T2D3_2_HINT_Limited_Results_Lbl()
        {
            return _stringResources[71] ?? GetStringResource(71, 2165, 27);
        }
        
        /// <summary>
        /// Slot 72 reads 25 bytes from 2192.
        /// </summary>
        public static string z_UI_T2D4_0_HINT_Corrected_Results_Title()
        {
            return _stringResources[72] ?? GetStringResource(72, 2192, 25);
        }
        
        /// <summary>
        /// Slot 73 reads 32 bytes from 2217 = 2192 + 25.
        /// </summary>
        public static string z_UI_T2D4_1_HINT_Corrected_Results_Description()
        {
            return _stringResources[73] ?? GetStringResource(73, 2217, 32);
        }
        
        /// <summary>
        /// Slot 74 reads 36 bytes from 2249 = 2217 + 32.
        /// </summary>
        public static string z_UI_T2E3_0_REC_Disable_HINT_Title()
        {
            return _stringResources[74] ?? GetStringResource(74, 2249, 36);
        }
        
        /// <summary>
        /// Slot 75 reads 38 bytes from 2285.
        /// </summary>
        public static string z_UI_T2E3_1_REC_Disable_HINT_Description()
        {
            return _stringResources[75] ?? GetStringResource(75, 2285, 38);
        }
        
        /// <summary>
        /// Slot 76 reads 26 bytes from 2323 = 2285 + 38.
        /// </summary>
        public static string z_UI_T2E3_2_REC_Disable_HINT_Lbl()
        {
            return _stringResources[76] ?? GetStringResource(76, 2323, 26);
        }
        
        /// <summary>
        /// Slot 77 has the same name stem as slot 74 but a different code and its own 51-byte slice
        /// from 2349. That is the longest slice in this part of the block.
        /// </summary>
        public static string z_UI_T2E7_0_REC_Disable_HINT_Title()
        {
            return _stringResources[77] ?? GetStringResource(77, 2349, 51);
        }
        
        /// <summary>
        /// Slot 78 reads 40 bytes from 2400 = 2349 + 51.
        /// </summary>
        public static string z_UI_T2E7_1_REC_Disable_HINT_Description()
        {
            return _stringResources[78] ?? GetStringResource(78, 2400, 40);
        }
        
        /// <summary>
        /// Slot 79 reads 39 bytes from 2440.
        /// </summary>
        public static string z_UI_T5555_0_Check_Is_Written_For_Retired_Model_Version_Title()
        {
            return _stringResources[79] ?? GetStringResource(79, 2440, 39);
        }
        
        /// <summary>
        /// Slot 80 reads 45 bytes from 2479 = 2440 + 39, ending at byte 2523.
        /// </summary>
        public static string z_UI_T5555_2_Check_Is_Not_Suitable_For_This_Model_Version()
        {
            return _stringResources[80] ?? GetStringResource(80, 2479, 45);
        }
        
        /// <summary>
        /// Slot 81 reads 6 bytes from 2524. From here on, most slices are much shorter than in the
        /// z_ group.
        /// </summary>
        public static string UI_INF_TITLE()
        {
            return _stringResources[81] ?? GetStringResource(81, 2524, 6);
        }
        
        /// <summary>
        /// Slot 82 has length 0, so decoding yields an empty string. That string is not null, so
        /// the cache still works and later calls do not decode again. Its offset 2530 is the same
        /// as slot 83's, because an empty slice consumes no bytes.
        /// </summary>
        public static string UI_INF_File()
        {
            return _stringResources[82] ?? GetStringResource(82, 2530, 0);
        }
        
        /// <summary>
        /// Slot 83 starts at 2530, the same offset as slot 82, because 2530 + 0 = 2530. It reads 7
        /// bytes.
        /// </summary>
        public static string UI_INF_ExecutableLabel()
        {
            return _stringResources[83] ?? GetStringResource(83, 2530, 7);
        }
        
        /// <summary>
        /// Slot 84 reads 12 bytes from 2537 = 2530 + 7.
        /// </summary>
        public static string UI_INF_AllTypes()
        {
            return _stringResources[84] ?? GetStringResource(84, 2537, 12);
        }
        
        /// <summary>
        /// Slot 85 reads 7 bytes from 2549.
        /// </summary>
        public static string UI_INF_AppVersion()
        {
            return _stringResources[85] ?? GetStringResource(85, 2549, 7);
        }
        
        /// <summary>
        /// Slot 86 reads 3 bytes from 2556 = 2549 + 7.
        /// </summary>
        public static string UI_INF_Inputs()
        {
            return _stringResources[86] ?? GetStringResource(86, 2556, 3);
        }
        
        /// <summary>
        /// Slot 87 reads 12 bytes from 2559.
        /// </summary>
        public static string UI_INF_Results()
        {
            return _stringResources[87] ?? GetStringResource(87, 2559, 12);
        }
        
        /// <summary>
        /// Slot 88 reads 12 bytes from 2571 = 2559 + 12.
        /// </summary>
        public static string UI_INF_Inputs_OutputFormats()
        {
            return _stringResources[88] ?? GetStringResource(88, 2571, 12);
        }
        
        /// <summary>
        /// Slot 89 reads 11 bytes from 2583.
        /// </summary>
        public static string UI_INF_AllFormats()
        {
            return _stringResources[89] ?? GetStringResource(89, 2583, 11);
        }
        
        /// <summary>
        /// Slot 90 reads 26 bytes from 2594 = 2583 + 11.
        /// </summary>
        public static string UI_INF_Inputs_Format()
        {
            return _stringResources[90] ?? GetStringResource(90, 2594, 26);
        }
        
        /// <summary>
        /// Slot 91 reads 3 bytes from 2620.
        /// </summary>
        public static string UI_INF_Log()
        {
            return _stringResources[91] ?? GetStringResource(91, 2620, 3);
        }
        
        /// <summary>
        /// Slot 92 reads 6 bytes from 2623 = 2620 + 3.
        /// </summary>
        public static string Resource92()
        {
            return _stringResources[92] ?? GetStringResource(92, 2623, 6);
        }
        
        /// <summary>
        /// Slot 93 is a single byte at 2629.
        /// </summary>
        public static string UI_INF_NA()
        {
            return _stringResources[93] ?? GetStringResource(93, 2629, 1);
        }
        
        /// <summary>
        /// Slot 94 reads 7 bytes from 2630 = 2629 + 1.
        /// </summary>
        public static string Resource94()
        {
            return _stringResources[94] ?? GetStringResource(94, 2630, 7);
        }
        
        /// <summary>
        /// Slot 95 reads 8 bytes from 2637.
        /// </summary>
        public static string UI_INF_Result()
        {
            return _stringResources[95] ?? GetStringResource(95, 2637, 8);
        }
        
        /// <summary>
        /// Slot 96 reads 4 bytes from 2645 = 2637 + 8.
        /// </summary>
        public static string Resource96()
        {
            return _stringResources[96] ?? GetStringResource(96, 2645, 4);
        }
        
        /// <summary>
        /// Slot 97 reads 5 bytes from 2649.
        /// </summary>
        public static string UI_INF_OS()
        {
            return _stringResources[97] ?? GetStringResource(97, 2649, 5);
        }
        
        /// <summary>
        /// Slot 98 reads 19 bytes from 2654 = 2649 + 5.
        /// </summary>
        public static string UI_INF_PropertyList()
        {
            return _stringResources[98] ?? GetStringResource(98, 2654, 19);
        }
        
        /// <summary>
        /// Slot 99 reads 9 bytes from 2673.
        /// </summary>
        public static string UI_INF_Misc()
        {
            return _stringResources[99] ?? GetStringResource(99, 2673, 9);
        }
        
        /// <summary>
        /// Slot 100 reads 13 bytes from 2682 = 2673 + 9.
        /// </summary>
        public static string UI_INF_Inputs_Misc()
        {
            return _stringResources[100] ?? GetStringResource(100, 2682, 13);
        }
        
        /// <summary>
        /// Slot 101 reads 15 bytes from 2695.
        /// </summary>
        public static string UI_INF_Ouputs()
        {
            return _stringResources[101] ?? GetStringResource(101, 2695, 15);
        }
        
        /// <summary>
        /// Slot 102 reads 15 bytes from 2710 = 2695 + 15.
        /// </summary>
        public static string UI_INF_InputOutputList()
        {
            return _stringResources[102] ?? GetStringResource(102, 2710, 15);
        }
        
        /// <summary>
        /// Slot 103 reads 12 bytes from 2725.
        /// </summary>
        public static string UI_INF_Select_Model_Elements_of_the_Property()
        {
            return _stringResources[103] ?? GetStringResource(103, 2725, 12);
        }
        
        /// <summary>
        /// Slot 104 reads 11 bytes from 2737 = 2725 + 12.
        /// </summary>
        public static string UI_INF_EditRequested()
        {
            return _stringResources[104] ?? GetStringResource(104, 2737, 11);
        }
        
        /// <summary>
        /// Slot 105 is one byte at 2748, directly followed by the one-byte slot 106.
        /// </summary>
        public static string UI_INF_y()
        {
            return _stringResources[105] ?? GetStringResource(105, 2748, 1);
        }
        
        /// <summary>
        /// Slot 106 is the single byte at 2749 = 2748 + 1.
        /// </summary>
        public static string UI_INF_n()
        {
            return _stringResources[106] ?? GetStringResource(106, 2749, 1);
        }
        
        /// <summary>
        /// Slot 107 reads 10 bytes from 2750.
        /// </summary>
        public static string UI_INF_Processing()
        {
            return _stringResources[107] ?? GetStringResource(107, 2750, 10);
        }
        
        /// <summary>
        /// Slot 108 reads 12 bytes from 2760 = 2750 + 10.
        /// </summary>
        public static string UI_INF_Generation()
        {
            return _stringResources[108] ?? GetStringResource(108, 2760, 12);
        }
        
        /// <summary>
        /// Slot 109 reads 3 bytes from 2772.
        /// </summary>
        public static string UI_LBL_e()
        {
            return _stringResources[109] ?? GetStringResource(109, 2772, 3);
        }
        
        /// <summary>
        /// Slot 110 reads 28 bytes from 2775 = 2772 + 3.
        /// </summary>
        public static string UI_EXE_TITLE()
        {
            return _stringResources[110] ?? GetStringResource(110, 2775, 28);
        }
        
        /// <summary>
        /// Slot 111 reads 8 bytes from 2803.
        /// </summary>
        public static string Resource111()
        {
            return _stringResources[111] ?? GetStringResource(111, 2803, 8);
        }
        
        /// <summary>
        /// Slot 112 reads 9 bytes from 2811 = 2803 + 8.
        /// </summary>
        public static string Resource112()
        {
            return _stringResources[112] ?? GetStringResource(112, 2811, 9);
        }
        
        /// <summary>
        /// Slot 113 reads 8 bytes from 2820.
        /// </summary>
        public static string UI_EXE_Position()
        {
            return _stringResources[113] ?? GetStringResource(113, 2820, 8);
        }
        
        /// <summary>
        /// Slot 114 reads 14 bytes from 2828 = 2820 + 8.
        /// </summary>
        public static string UI_EXE_Position_AssemblyName()
        {
            return _stringResources[114] ?? GetStringResource(114, 2828, 14);
        }
        
        /// <summary>
        /// Slot 115 reads 44 bytes from 2842 = 2828 + 14, ending at byte 2885.
        /// </summary>
        public static string UI_EXE_Position_AssemblyVersionFilter()
        {
            return _stringResources[115] ?? GetStringResource(115, 2842, 44);
        }
        
        /// <summary>
        /// Slot 116 reads 28 bytes from 2886.
        /// </summary>
        public static string UI_EXE_Position_ExecutableLabel()
        {
            return _stringResources[116] ?? GetStringResource(116, 2886, 28);
        }
        
        /// <summary>
        /// Slot 117 reads 8 bytes from 2914 = 2886 + 28.
        /// </summary>
        public static string UI_EXE_Position_InputFormat()
        {
            return _stringResources[117] ?? GetStringResource(117, 2914, 8);
        }
        
        /// <summary>
        /// Slot 118 reads 3 bytes from 2922.
        /// </summary>
        public static string UI_EXE_Position_or()
        {
            return _stringResources[118] ?? GetStringResource(118, 2922, 3);
        }
        
        /// <summary>
        /// Slot 119 reads 8 bytes from 2925 = 2922 + 3.
        /// </summary>
        public static string UI_EXE_Position_OutputFormat()
        {
            return _stringResources[119] ?? GetStringResource(119, 2925, 8);
        }
        
        /// <summary>
        /// Slot 120 reads 4 bytes from 2933.
        /// </summary>
        public static string UI_EXE_Position_ModelType()
        {
            return _stringResources[120] ?? GetStringResource(120, 2933, 4);
        }
        
        /// <summary>
        /// Slot 121 reads 36 bytes from 2937 = 2933 + 4, ending at byte 2972.
        /// </summary>
        public static string UI_EXE_Position_FatFACResultFolderName()
        {
            return _stringResources[121] ?? GetStringResource(121, 2937, 36);
        }
        
        /// <summary>
        /// Slot 122 is the last slot in the 123-entry array. It reads 6 bytes from 2973, so its
        /// slice ends at byte 2978 and the highest byte any accessor touches is position 2978.
        /// </summary>
        public static string Resource122()
        {
            return _stringResources[122] ?? GetStringResource(122, 2973, 6);
        }
    }
    #endregion
    
}
