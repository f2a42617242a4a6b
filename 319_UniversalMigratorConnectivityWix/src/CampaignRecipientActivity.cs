namespace UniversalMigrator.Connectivity.Wix;

#pragma warning disable CA2600 // Ensure that method has all valid XML syntax.
/// <summary>
/// Source:
/// <![CDATA[
/// const recipientStatusActivity = {
///   UNKNOWN: 0,
///   NOT_SENT: 1,
///   DELIVERED: 2,
///   OPENED: 3,
///   CLICKED: 4,
///   BOUNCED: 5
/// };
/// ]]>
/// </summary>
#pragma warning restore CA2600 // Ensure that method has all valid XML syntax.
public enum CampaignRecipientActivity
{
    /// <summary>
    /// Numeric values mirror the upstream recipientStatusActivity constants; changing or reordering
    /// them breaks mapping of received codes.
    /// </summary>
    Unknown = 0,
    NotSent = 1,
    Delivered = 2,
    Opened = 3,
    Clicked = 4,
    /// <summary>
    /// Codes above 5 have no named member.
    /// </summary>
    Bounced = 5
}
