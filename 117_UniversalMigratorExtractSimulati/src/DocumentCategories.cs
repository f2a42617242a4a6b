/*
 * Provides eighteen shared document categories, each taking its name from the matching member of
 * DocumentCategoryNames. Each property is created once, when the class is first used, and every
 * read returns that same object. DocumentCategory is a record, so two categories are equal
 * whenever their names are equal. A category built elsewhere with one of these names therefore
 * matches the shared one.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     The categories a document can fall into.
/// </summary>
public static class DocumentCategories {
    /// <summary>
    /// A get-only property with an initializer returns the same instance on every read, and every
    /// property below works the same way.
    /// </summary>
    public static DocumentCategory Email { get; } = new() { Name = DocumentCategoryNames.Email };

    public static DocumentCategory Letter { get; } = new() { Name = DocumentCategoryNames.Letter };

    public static DocumentCategory Notice { get; } = new() { Name = DocumentCategoryNames.Notice };

    public static DocumentCategory Pleading { get; } = new() { Name = DocumentCategoryNames.Pleading };

    public static DocumentCategory Motions { get; } = new() { Name = DocumentCategoryNames.Motions };

    public static DocumentCategory Administration { get; } = new() { Name = DocumentCategoryNames.Administration };

    /// <summary>
    /// The underscore matches the DocumentCategoryNames member it reads from, as
    /// Estate_Planning_Instrument and Financial_Record do.
    /// </summary>
    public static DocumentCategory Discovery_Request { get; } = new() { Name = DocumentCategoryNames.Discovery_Request };

    public static DocumentCategory Production { get; } = new() { Name = DocumentCategoryNames.Production };

    public static DocumentCategory Order { get; } = new() { Name = DocumentCategoryNames.Order };

    public static DocumentCategory Agreement { get; } = new() { Name = DocumentCategoryNames.Agreement };

    public static DocumentCategory Estate_Planning_Instrument { get; } = new() { Name = DocumentCategoryNames.Estate_Planning_Instrument };

    public static DocumentCategory Deed { get; } = new() { Name = DocumentCategoryNames.Deed };

    public static DocumentCategory Certificate { get; } = new() { Name = DocumentCategoryNames.Certificate };

    public static DocumentCategory Report { get; } = new() { Name = DocumentCategoryNames.Report };

    public static DocumentCategory Financial_Record { get; } = new() { Name = DocumentCategoryNames.Financial_Record };

    public static DocumentCategory Form { get; } = new() { Name = DocumentCategoryNames.Form };

    public static DocumentCategory Memorandum { get; } = new() { Name = DocumentCategoryNames.Memorandum };

    public static DocumentCategory Invoice { get; } = new() { Name = DocumentCategoryNames.Invoice };
}

/// <summary>
///     The identity of a document category: a name, which is all one is.
/// </summary>
public record DocumentCategory {
    /// <summary>
    /// Because the name is required, every object initializer must set it. Because it is init, it
    /// can only be given while the object is built, or copied over in a with expression.
    /// </summary>
    public required string Name { get; init; }
}
