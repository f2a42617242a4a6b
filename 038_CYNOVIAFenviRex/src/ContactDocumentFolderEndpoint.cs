/*
 * Specializes DocumentFolderEndpoint for contact folders at rest/contactfolders and fills in how
 * to filter by a contact and how to create folders inside one.
 */
namespace CYNOVIA.FenviRex;

public class ContactDocumentFolderEndpoint
    : DocumentFolderEndpoint<ContactDocumentFolderRequest, ContactDocumentFolderJson, ContactDocumentFolderForeignKeysJson>
{
    public override string Fragment => "rest/contactfolders";
    /// <summary>
    /// Limits folder searches to one contact through the ContactId condition.
    /// </summary>
    protected override SearchCondition LimitToContainerId(long ContainerId)
        => SearchConditions.ContactId(ContainerId);

    /// <summary>
    /// A new folder request stores the container id in Participant_Id.
    /// </summary>
    protected override ContactDocumentFolderRequest CreateChildInContainerId(long ContainerId)
        => new() {Participant_Id = ContainerId};
}
