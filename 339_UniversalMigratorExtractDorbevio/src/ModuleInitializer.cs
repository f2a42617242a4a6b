/*
 * Runs once when the assembly loads, activating Aspose, IronPdf and PdfSharpCore setup before
 * module code uses them.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Dorbevio
{
    internal static class ModuleInitializer
    {
        [ModuleInitializer]
        public static void Initialize()
        {
            Aspose.Pdf.Extensions.License.Activate();
            IronPdf.Extensions.License.Activate();
            PdfSharpCore.Compatibility.Activate();
        }
    }
}
