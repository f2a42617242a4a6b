namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for notes.
    /// </summary>
    public class NoteEndpoint : Endpoint<NoteJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for notes.
            return "notes";
        }
    }
}
