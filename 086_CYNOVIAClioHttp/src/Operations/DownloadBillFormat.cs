/*
 * Output formats for a downloaded bill. Html is 0, so it is the default.
 */
namespace CYNOVIA.Clio.Http.Operations
{
    public enum DownloadBillFormat
    {
        Html,
        
        Pdf,

        Csv,

        Txt,
    }
}
