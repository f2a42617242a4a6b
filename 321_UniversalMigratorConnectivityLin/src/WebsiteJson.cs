/*
 * Describes a website link by category, label and URL; the debugger display puts the category in
 * the type slot, the URL as data and the label as a postfix.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record WebsiteJson : DynamicJson
    {
        public string Category { get; init; } = null!;

        public string Label { get; init; } = null!;

        public string Url { get; init; } = null!;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Category)
                .Data.Add(Url)
                .Postfix.Add(Label);
    }
}
