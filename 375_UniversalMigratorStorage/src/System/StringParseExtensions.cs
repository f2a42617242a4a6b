/*
 * Splits a parsed string value into path, name and extension parts. When the name carries no
 * extension, one is taken from a MIME type. Each split starts from the coalesced value and falls
 * back to empty strings, so callers always get non-null outputs.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace System
{
    public static partial class StringParseExtensions
    {
        public static void AsPathFullName(this ParseValue This, out string Path, out string FullName)
        {
            FullName = This.Value.Coalesce();
            Path = "";

            // Finds the last slash of any kind. When none is found, Path stays empty and FullName
            // keeps the whole value.
            var LastIndex = FullName.LastIndexOfAny(Strings.Slashes.AsSpan().ToArray(), StringComparison.InvariantCultureIgnoreCase);
            if (LastIndex.HasValue)
            {
                var LastIndexOf = LastIndex.Value;
                // The cut is at the End offset of the slash match: Path takes everything before it
                // and FullName everything after it.
                Path = FullName[0..LastIndexOf.End.GetOffset(FullName.Length)];
                FullName = FullName[LastIndexOf.End.GetOffset(FullName.Length)..];
            }
        }

        public static void AsPathExt(this ParseValue This, out string Path, out string Name, out string Ext) => This.AsPathExt(out Path, out Name, out Ext, out var _);

        public static void AsNameExt(this ParseValue This, out string Name, out string Ext) => This.AsNameExt(out Name, out Ext, out var _);

        public static void AsNameExt(this ParseValue This, out string Name, out string Ext, out string DotExt)
        {
            Name = This.Value.Coalesce();
            Ext = "";
            DotExt = "";

            var DotIndex = Name.LastIndexOf(".", StringComparison.InvariantCultureIgnoreCase);
            // The cut needs the dot after position 0, so a leading-dot name such as ".env" keeps
            // no extension. Example: "report.tar.gz" gives Name "report.tar" and Ext "gz". "file."
            // gives Name "file" and an empty Ext.
            if (DotIndex > 0)
            {
                Ext = Name[(DotIndex + 1)..];
                Name = Name[0..DotIndex];
            }

            // DotExt stays empty when Ext is blank, so "file." never yields a lone ".".
            if (Ext.IsNotBlank())
                DotExt = "." + Ext;
        }

        /// <summary>
        /// Checked in order, and the first rule whose text the MIME type contains wins.
        /// </summary>
        private static ImmutableArray<(string MimeIn, string Ext)> MimeRules { get; } = [
            ("image/jpeg", "jpg"), //https://stackoverflow.com/questions/1026102/is-jpeg-image-mime-type-image-jpeg-or-image-jpg-in-apache-2-2
            ("image/jpg", "jpg"), 
            ("vnd.selvonia-voucher", "html"), 
            ("vnd.selvonia-scantask", "txt"), 
            ("text/rtf", "rtf")];

        public static void AsNameExt(this ParseValue This, string MimeType, out string Name, out string Ext, out string DotExt)
        {
            This.AsNameExt(MimeType, out Name, out Ext);

            // DotExt is built after the MIME fallback, so an extension taken from the type also
            // gets its dot.
            DotExt = "";
            if (Ext.IsNotBlank())
                DotExt = "." + Ext;
        }

        public static void AsNameExt(this ParseValue This, string MimeType, out string Name, out string Ext)
        {
            This.AsNameExt(out Name, out Ext);
            // The MIME type is only consulted when the name itself gave no extension. Example:
            // "scan" with "IMAGE/JPEG" matches the first rule, giving Ext "jpg".
            if (Ext.IsBlank() && MimeType.IsNotBlank())
            {
                var Comparison = StringComparison.InvariantCultureIgnoreCase;

                foreach (var (MimeIn, ExtOut) in MimeRules)
                    if (MimeType.Contains(MimeIn, Comparison))
                    {
                        Ext = ExtOut;
                        return;
                    }
            }
        }
    }
}
