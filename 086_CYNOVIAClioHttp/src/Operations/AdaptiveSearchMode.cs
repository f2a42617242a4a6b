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
    }
}
