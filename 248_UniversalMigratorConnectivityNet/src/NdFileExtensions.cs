/*
 * Holds ten dotted extension strings, one for each item kind named by its property, and gathers
 * them into one frozen lookup set.
 */
using System.Collections.Frozen;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class NdFileExtensions
{
    public static string Folder
    {
        get;
    } = ".ndfd";
    public static string SavedSearch
    {
        get;
    } = ".ndsd";
    public static string ColabSpace
    {
        get;
    } = ".ndcd";
    public static string Discussion
    {
        get;
    } = ".nddd";
    public static string Task
    {
        get;
    } = ".ndtd";
    public static string Workspace
    {
        get;
    } = ".ndwd";
    public static string Filter
    {
        get;
    } = ".ndfl";
    public static string Calendar
    {
        get;
    } = ".ndcl";
    public static string PatternBuilder_Ndab { get; } = ".ndab";
    public static string PatternBuilder_Ndar { get; } = ".ndar";
    /// <summary>
    /// Built last because static initializers run in text order, so moving it above the properties
    /// would capture nulls. The invariant-culture case-insensitive comparer makes ".NDFD" match
    /// Folder.
    /// </summary>
    public static FrozenSet<string> All { get; } = FrozenSet.ToFrozenSet<string>([Folder, SavedSearch, ColabSpace, Task, Workspace, Filter, Calendar, Discussion, PatternBuilder_Ndab, PatternBuilder_Ndar], StringComparer.InvariantCultureIgnoreCase);
}
