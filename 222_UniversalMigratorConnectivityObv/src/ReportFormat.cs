/*
 * Lists the two report output formats available: Csv and Pdf.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Obvano;
public enum ReportFormat
{
    Csv,
    Pdf
}
