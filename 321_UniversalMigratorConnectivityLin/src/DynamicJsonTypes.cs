/*
 * Gathers the fixed type-identifier strings for the LinkedIn connector in one static class, so
 * each one is spelled in a single place. Because they are const, each value is built into every
 * assembly compiled against it, so an edit here takes effect only after those assemblies are
 * rebuilt.
 */
namespace UniversalMigrator.Connectivity.LinkedIn;

/// <summary>
/// Voyager REST servers identify resources using a unique text string. Note they're case-sensitive and the
/// com.linkedin package hierarchy indicates the file path.
/// </summary>
public static class DynamicJsonTypes
{
    public const string ConnectionJson = "com.linkedin.voyager.dash.relationships.Connection";
    public const string ContactProfileJson = "com.linkedin.voyager.dash.identity.profile.Profile";
    public const string DateJson = "com.linkedin.common.Date";
    public const string EmailAddressJson = "com.linkedin.voyager.dash.common.handles.EmailAddress";
    public const string InstantMessengerJson = "com.linkedin.voyager.dash.identity.profile.InstantMessenger";
    /// <summary>
    /// Shares the last segment PhoneNumber with the next constant but sits under the handles
    /// package, so the two strings differ and are not interchangeable.
    /// </summary>
    public const string PhoneNumberContainerJson = "com.linkedin.voyager.dash.common.handles.PhoneNumber";
    public const string PhoneNumberJson = "com.linkedin.common.PhoneNumber";
    public const string WebsiteJson = "com.linkedin.voyager.dash.identity.profile.Website";
    public const string TetrisCardJson = "com.linkedin.voyager.dash.identity.profile.tetris.Card";
    /// <summary>
    /// This Component entry and the three variants below sit in the same tetris package as Card.
    /// </summary>
    public const string TetrisCardComponentJson = "com.linkedin.voyager.dash.identity.profile.tetris.Component";
    public const string TetrisCardFixedListComponentJson = "com.linkedin.voyager.dash.identity.profile.tetris.FixedListComponent";
    public const string TetrisCardEntityComponentJson = "com.linkedin.voyager.dash.identity.profile.tetris.EntityComponent";
    public const string TetrisCardTextComponentJson = "com.linkedin.voyager.dash.identity.profile.tetris.TextComponent";
    public const string TextViewModelJson = "com.linkedin.voyager.dash.common.text.TextViewModel";
    public const string ImageViewModelJson = "com.linkedin.voyager.dash.common.image.ImageViewModel";
}
