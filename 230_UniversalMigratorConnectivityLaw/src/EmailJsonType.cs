namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// Unknown equals default, so an unset e-mail kind never reads as Work.
/// </summary>
public enum EmailJsonType {
    Unknown = default,
    Work = 1,
    Home = 2,
    Other = 3,
    // A type that callers name and the list above lacks.
    Spam,
}
