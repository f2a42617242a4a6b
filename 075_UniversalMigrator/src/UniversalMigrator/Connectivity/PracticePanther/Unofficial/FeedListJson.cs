/*
 * Immutable record for one activity-feed entry, naming the creator, account, project, sale
 * document, activity and user by display text and GUID string, plus a timestamp, numeric type and
 * text body.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial {
    public record FeedListJson: JsonBase {
        /// <summary>
        /// Nullable, so an entry with no creator id holds null rather than 0.
        /// </summary>
        public long? CreatedById { get; init; }

        public string CreatedByFullName { get; init; }

        public string AccountNameAndNumber { get; init; }

        public string ProjectNameAndNumber { get; init; }

        public string SaleDocumentName { get; init; }

        public string ActivityName { get; init; }

        public string UserFullName { get; init; }

        public string AccountGuid { get; init; }

        public string ProjectGuid { get; init; }

        public string SaleDocumentGuid { get; init; }

        public string UserGuid { get; init; }

        public System.DateTimeOffset? CreatedDate { get; init; }

        public bool IsSystemFeed { get; init; }

        public string CreatedByGuid { get; init; }

        public string ActivityGuid { get; init; }

        public long Type { get; init; }

        public string Text { get; init; }

        /// <summary>
        /// The debugger display adds only Text to the base summary.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Text);
    }
}
