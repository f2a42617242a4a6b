namespace CYNOVIA.Clio.Http.Operations
{
    /// <summary>
    /// WhenNecessary switches mode only when needed. WhenPredicted switches in advance using the
    /// threshold.
    /// </summary>
    public enum AdaptiveSearchMode
    {
        WhenNecessary,

        WhenPredicted,

        /// <summary>The name the caching layer uses for WhenPredicted.</summary>
        Predictive = WhenPredicted,

        UpTo200,

        Email,
    }
}
