namespace CYNOVIA.Clio.Entities.Json
{
    /// <summary>
    /// Represents a custom PDF theme used to personalize bill output, see: <a href="https://docs.developers.clio.com/api-docs/clio-manage/objects/bill-themes/">developers.clio.com</a>
    /// </summary>
    public record BillThemeJson : JsonBase<long, BillThemeJson>
    {
        public string Name { get; init; } = null!;
        public bool Default { get; init; }
        public long Account_Id { get; init; }
        /// <summary>
        /// Config is left untyped, so its JSON shape is not checked on deserialization.
        /// </summary>
        public object Config { get; init; } = null!;
        
        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the theme name to the inherited debugger text so themes can be told apart.
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Data.Add(Name);
        }
    }
}
