/*
 * Classifies payment-terms text as Standard or DateDriven through a case-insensitive invariant
 * match.
 */
using System.Data.SqlClient;
using System.Text.Json;
using UniversalMigrator.Extract.Common.Steps;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage.Legacy.Definition.Plain;
using static UniversalMigrator.Extract.Common.Steps.Extensions.StorageRecords;
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

static class TermsTypes
{
    /// <summary>
    /// Any other text, such as "Date Driven" with a space or an empty string, gives Unknown. A null
    /// Input throws from ToUpperInvariant.
    /// </summary>
    public static TermsType Parse(string Input)
         => Input.ToUpperInvariant() switch
         {
             "STANDARD" => TermsType.Standard,
             "DATEDRIVEN" => TermsType.DateDriven,
             _ => TermsType.Unknown,
         };
}
