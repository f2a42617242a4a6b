/*
 * Supplies fixed concurrency bounds: sixteen by default, one at minimum.
 */
using CYNOVIA.Clio.Http.Responses;

namespace UniversalMigrator.Common.Clio.Helpers;

public static class ClioHelpers
{
    public static int Concurrency_Default() => 16;

    public static int Concurrency_Minimum() => 1;
}
