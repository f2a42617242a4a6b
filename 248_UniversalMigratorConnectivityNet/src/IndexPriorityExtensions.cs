/*
 * Turns an optional IndexPriority into the number sent in a query string.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class IndexPriorityExtensions
{
    /// <summary>
    /// A null priority takes Default, which is Normal unless passed, so null gives 250; any value
    /// outside the four named cases also gives 250.
    /// </summary>
    public static Int64 ToQueryStringValue( this IndexPriority? This, IndexPriority Default = IndexPriority.Normal ) => This.GetValueOrDefault( Default ) switch
    {
        IndexPriority.UltraHigh => -1000,
        IndexPriority.High      =>   210,
        IndexPriority.Normal    =>   250,
        IndexPriority.Low       =>   290,
        _                       =>   250
    };
}
