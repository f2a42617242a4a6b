/*
 * Holds the error code string for a missing expense activity template.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingExpenseActivityTemplate_Code => @"P';V()TatPhenaephtkartskkanksmayphekanChfayaycaaycmunKesKhokGipNomKhokOnSkan";
}
