/*
 * Models the capability flags of a Drive entry as an immutable record of 35 booleans, set by
 * object initializers or with-expressions. Its record members are written out by hand and must
 * stay in step with one another. ToString wraps the PrintMembers output in a type-named brace
 * pair, and PrintMembers lets JsonRecord print first. Equals and GetHashCode fold the JsonRecord
 * result with every flag in declaration order, and the protected copy constructor copies every
 * flag. A flag added to the property list but missed in any of these members is silently left out
 * of that behavior.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google;

/// <summary>
/// Derives from JsonRecord, whose members take part in printing, equality, hashing and copying
/// through the base calls below.
/// </summary>
public record DriveEntryJsonCapabilities: JsonRecord
{
    /// <summary>
    /// Returns this exact type as the record's equality contract, so it stays distinct from
    /// JsonRecord's contract and from that of any other derived record.
    /// </summary>
    override protected Type EqualityContract
    => typeof( DriveEntryJsonCapabilities );

    /// <summary>
    /// Every flag is init-only and can be set only while the object is being created, by an
    /// initializer or a with-expression. A flag never assigned stays false, the bool default, so a
    /// capability that was never set reads the same as one that was denied.
    /// </summary>
    public bool CanChangeViewersCanCopyContent
    { get; init; }

    public bool CanEdit
    { get; init; }

    public bool CanCopy
    { get; init; }

    public bool CanComment
    { get; init; }

    public bool CanAddChildren
    { get; init; }

    public bool CanDelete
    { get; init; }

    /// <summary>
    /// Nothing in this record links this flag to DriveEntryJsonDownloadRestrictions, so code that
    /// needs both must read each one itself.
    /// </summary>
    public bool CanDownload
    { get; init; }

    public bool CanListChildren
    { get; init; }

    public bool CanRemoveChildren
    { get; init; }

    public bool CanRename
    { get; init; }

    public bool CanTrash
    { get; init; }

    public bool CanReadRevisions
    { get; init; }

    public bool CanChangeCopyRequiresWriterPermission
    { get; init; }

    public bool CanMoveItemIntoTeamDrive
    { get; init; }

    /// <summary>
    /// Each capability is a separate field; the record enforces no relation between paired flags
    /// such as CanTrash and CanUntrash, or CanAddMyDriveParent and CanRemoveMyDriveParent.
    /// </summary>
    public bool CanUntrash
    { get; init; }

    public bool CanModifyContent
    { get; init; }

    public bool CanMoveItemOutOfDrive
    { get; init; }

    public bool CanAddMyDriveParent
    { get; init; }

    public bool CanRemoveMyDriveParent
    { get; init; }

    public bool CanMoveItemWithinDrive
    { get; init; }

    public bool CanShare
    { get; init; }

    public bool CanMoveChildrenWithinDrive
    { get; init; }

    /// <summary>
    /// The content-restriction flags (this one, the editor and owner variants, and
    /// CanRemoveContentRestriction) are stored separately and checked one by one in Equals.
    /// </summary>
    public bool CanModifyContentRestriction
    { get; init; }

    public bool CanChangeSecurityUpdateEnabled
    { get; init; }

    public bool CanAcceptOwnership
    { get; init; }

    public bool CanReadLabels
    { get; init; }

    public bool CanModifyLabels
    { get; init; }

    public bool CanModifyEditorContentRestriction
    { get; init; }

    public bool CanModifyOwnerContentRestriction
    { get; init; }

    public bool CanRemoveContentRestriction
    { get; init; }

    /// <summary>
    /// CanDisableInheritedPermissions and CanEnableInheritedPermissions are independent values, so
    /// both may be true, or both false, at once.
    /// </summary>
    public bool CanDisableInheritedPermissions
    { get; init; }

    public bool CanEnableInheritedPermissions
    { get; init; }

    public bool CanChangeItemDownloadRestriction
    { get; init; }

    public bool CanStartApproval
    { get; init; }

    /// <summary>
    /// This is the last flag, and a new one belongs after it. It must also be appended in
    /// PrintMembers, GetHashCode, Equals and the copy constructor. Otherwise it is missing from the
    /// printed text, from hashing or from equality, or it is reset to false by every
    /// with-expression.
    /// </summary>
    public bool CanAccessViaGenAi
    { get; init; }

    /// <summary>
    /// Builds "DriveEntryJsonCapabilities { " and then the members; PrintMembers always returns
    /// true, so a single space is added before the closing brace.
    /// </summary>
    override public string ToString()
    {
        var builder
        = new StringBuilder()
        .Append	( "DriveEntryJsonCapabilities { " );

        var result
        = builder
        .Append	( PrintMembers( builder ) ? " " : "" )
        .Append	( '}' )
        .ToString();
        
        return result;
    }
    
    override protected bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when JsonRecord printed something, so the text never
        // starts with a stray "; ".
        if( base.PrintMembers(builder) )
        {
            builder.Append("; ");
        }
        
        // Each block writes the property name through nameof, so a rename keeps the text in step,
        // then ": " and bool.ToString, which yields True or False.
        builder.Append( nameof( CanChangeViewersCanCopyContent ) );
        builder.Append( ": " );
        builder.Append( CanChangeViewersCanCopyContent.ToString() );
        
        builder.Append( nameof( CanEdit ) );
        builder.Append( ": " );
        builder.Append( CanEdit.ToString() );
        
        builder.Append( nameof( CanCopy ) );
        builder.Append( ": " );
        builder.Append( CanCopy.ToString() );
        
        builder.Append( nameof( CanComment ) );
        builder.Append( ": " );
        builder.Append( CanComment.ToString() );
        
        builder.Append( nameof( CanAddChildren ) );
        builder.Append( ": " );
        builder.Append( CanAddChildren.ToString() );
        
        builder.Append( nameof( CanDelete ) );
        builder.Append( ": " );
        builder.Append( CanDelete.ToString() );
        
        // A false flag is not skipped: all 35 blocks are always written, so only the True or False
        // text differs between instances.
        builder.Append( nameof( CanDownload ) );
        builder.Append( ": " );
        builder.Append( CanDownload.ToString() );
        
        builder.Append( nameof( CanListChildren ) );
        builder.Append( ": " );
        builder.Append( CanListChildren.ToString() );
        
        builder.Append( nameof( CanRemoveChildren ) );
        builder.Append( ": " );
        builder.Append( CanRemoveChildren.ToString() );
        
        builder.Append( nameof( CanRename ) );
        builder.Append( ": " );
        builder.Append( CanRename.ToString() );
        
        builder.Append( nameof( CanTrash ) );
        builder.Append( ": " );
        builder.Append( CanTrash.ToString() );
        
        // Members print in declaration order, the same order that Equals, GetHashCode and the copy
        // constructor walk, which makes a missed flag easy to spot when the lists are compared.
        builder.Append( nameof( CanReadRevisions ) );
        builder.Append( ": " );
        builder.Append( CanReadRevisions.ToString() );
        
        builder.Append( nameof( CanChangeCopyRequiresWriterPermission ) );
        builder.Append( ": " );
        builder.Append( CanChangeCopyRequiresWriterPermission.ToString() );
        
        builder.Append( nameof( CanMoveItemIntoTeamDrive ) );
        builder.Append( ": " );
        builder.Append( CanMoveItemIntoTeamDrive.ToString() );
        
        builder.Append( nameof( CanUntrash ) );
        builder.Append( ": " );
        builder.Append( CanUntrash.ToString() );
        
        builder.Append( nameof( CanModifyContent ) );
        builder.Append( ": " );
        builder.Append( CanModifyContent.ToString() );
        
        builder.Append( nameof( CanMoveItemOutOfDrive ) );
        builder.Append( ": " );
        builder.Append( CanMoveItemOutOfDrive.ToString() );
        
        builder.Append( nameof( CanAddMyDriveParent ) );
        builder.Append( ": " );
        builder.Append( CanAddMyDriveParent.ToString() );
        
        builder.Append( nameof( CanRemoveMyDriveParent ) );
        builder.Append( ": " );
        builder.Append( CanRemoveMyDriveParent.ToString() );
        
        builder.Append( nameof( CanMoveItemWithinDrive ) );
        builder.Append( ": " );
        builder.Append( CanMoveItemWithinDrive.ToString() );
        
        builder.Append( nameof( CanShare ) );
        builder.Append( ": " );
        builder.Append( CanShare.ToString() );
        
        builder.Append( nameof( CanMoveChildrenWithinDrive ) );
        builder.Append( ": " );
        builder.Append( CanMoveChildrenWithinDrive.ToString() );
        
        builder.Append( nameof( CanModifyContentRestriction ) );
        builder.Append( ": " );
        builder.Append( CanModifyContentRestriction.ToString() );
        
        // Reordering these blocks changes only the printed text; equality and hashing rely on
        // their own lists, not on this one.
        builder.Append( nameof( CanChangeSecurityUpdateEnabled ) );
        builder.Append( ": " );
        builder.Append( CanChangeSecurityUpdateEnabled.ToString() );
        
        builder.Append( nameof( CanAcceptOwnership ) );
        builder.Append( ": " );
        builder.Append( CanAcceptOwnership.ToString() );
        
        builder.Append( nameof( CanReadLabels ) );
        builder.Append( ": " );
        builder.Append( CanReadLabels.ToString() );
        
        builder.Append( nameof( CanModifyLabels ) );
        builder.Append( ": " );
        builder.Append( CanModifyLabels.ToString() );
        
        builder.Append( nameof( CanModifyEditorContentRestriction ) );
        builder.Append( ": " );
        builder.Append( CanModifyEditorContentRestriction.ToString() );
        
        builder.Append( nameof( CanModifyOwnerContentRestriction ) );
        builder.Append( ": " );
        builder.Append( CanModifyOwnerContentRestriction.ToString() );
        
        builder.Append( nameof( CanRemoveContentRestriction ) );
        builder.Append( ": " );
        builder.Append( CanRemoveContentRestriction.ToString() );
        
        builder.Append( nameof( CanDisableInheritedPermissions ) );
        builder.Append( ": " );
        builder.Append( CanDisableInheritedPermissions.ToString() );
        
        builder.Append( nameof( CanEnableInheritedPermissions ) );
        builder.Append( ": " );
        builder.Append( CanEnableInheritedPermissions.ToString() );
        
        builder.Append( nameof( CanChangeItemDownloadRestriction ) );
        builder.Append( ": " );
        builder.Append( CanChangeItemDownloadRestriction.ToString() );
        
        builder.Append( nameof( CanStartApproval ) );
        builder.Append( ": " );
        builder.Append( CanStartApproval.ToString() );
        
        // This is the final block; a newly added flag needs its own block after this one, before
        // return true.
        builder.Append( nameof( CanAccessViaGenAi ) );
        builder.Append( ": " );
        builder.Append( CanAccessViaGenAi.ToString() );
        
        // Returning true tells ToString, and any record deriving from this one, that members were
        // written and a separator or space is needed.
        return true;
    }

    /// <summary>
    /// Starts from the JsonRecord hash, then for each flag in declaration order multiplies the
    /// running value by -1521134295 and adds the flag's hash, which bool gives as 1 for true and 0
    /// for false. Two instances that differ only in CanEdit, the second flag, differ by that single
    /// added 1 carried through the 33 later multiplications, so every flag position affects the
    /// result.
    /// </summary>
    override public int GetHashCode()
    => ((((((((((((((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanChangeViewersCanCopyContent)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanEdit)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanCopy)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanComment)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanAddChildren)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanDelete)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanDownload)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanListChildren)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanRemoveChildren)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanRename)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanTrash)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanReadRevisions)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanChangeCopyRequiresWriterPermission)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanMoveItemIntoTeamDrive)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanUntrash)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanModifyContent)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanMoveItemOutOfDrive)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanAddMyDriveParent)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanRemoveMyDriveParent)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanMoveItemWithinDrive)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanShare)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanMoveChildrenWithinDrive)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanModifyContentRestriction)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanChangeSecurityUpdateEnabled)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanAcceptOwnership)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanReadLabels)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanModifyLabels)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanModifyEditorContentRestriction)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanModifyOwnerContentRestriction)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanRemoveContentRestriction)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanDisableInheritedPermissions)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanEnableInheritedPermissions)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanChangeItemDownloadRestriction)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanStartApproval)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(CanAccessViaGenAi);

    /// <summary>
    /// Returns true at once for the same reference; otherwise it compares the JsonRecord part
    /// first, then every flag in declaration order, and &amp;&amp; stops at the first mismatch.
    /// This list must name the same flags as GetHashCode, or instances judged equal could hash
    /// differently.
    /// </summary>
    virtual public bool Equals( DriveEntryJsonCapabilities? other )
    => (object)this == other || (
        base.Equals((JsonRecord?)other) &&
        EqualityComparer<bool>.Default.Equals(CanChangeViewersCanCopyContent, other.CanChangeViewersCanCopyContent) &&
        EqualityComparer<bool>.Default.Equals(CanEdit, other.CanEdit) &&
        EqualityComparer<bool>.Default.Equals(CanCopy, other.CanCopy) &&
        EqualityComparer<bool>.Default.Equals(CanComment, other.CanComment) &&
        EqualityComparer<bool>.Default.Equals(CanAddChildren, other.CanAddChildren) &&
        EqualityComparer<bool>.Default.Equals(CanDelete, other.CanDelete) &&
        EqualityComparer<bool>.Default.Equals(CanDownload, other.CanDownload) &&
        EqualityComparer<bool>.Default.Equals(CanListChildren, other.CanListChildren) &&
        EqualityComparer<bool>.Default.Equals(CanRemoveChildren, other.CanRemoveChildren) &&
        EqualityComparer<bool>.Default.Equals(CanRename, other.CanRename) &&
        EqualityComparer<bool>.Default.Equals(CanTrash, other.CanTrash) &&
        EqualityComparer<bool>.Default.Equals(CanReadRevisions, other.CanReadRevisions) &&
        EqualityComparer<bool>.Default.Equals(CanChangeCopyRequiresWriterPermission, other.CanChangeCopyRequiresWriterPermission) &&
        EqualityComparer<bool>.Default.Equals(CanMoveItemIntoTeamDrive, other.CanMoveItemIntoTeamDrive) &&
        EqualityComparer<bool>.Default.Equals(CanUntrash, other.CanUntrash) &&
        EqualityComparer<bool>.Default.Equals(CanModifyContent, other.CanModifyContent) &&
        EqualityComparer<bool>.Default.Equals(CanMoveItemOutOfDrive, other.CanMoveItemOutOfDrive) &&
        EqualityComparer<bool>.Default.Equals(CanAddMyDriveParent, other.CanAddMyDriveParent) &&
        EqualityComparer<bool>.Default.Equals(CanRemoveMyDriveParent, other.CanRemoveMyDriveParent) &&
        EqualityComparer<bool>.Default.Equals(CanMoveItemWithinDrive, other.CanMoveItemWithinDrive) &&
        EqualityComparer<bool>.Default.Equals(CanShare, other.CanShare) &&
        EqualityComparer<bool>.Default.Equals(CanMoveChildrenWithinDrive, other.CanMoveChildrenWithinDrive) &&
        EqualityComparer<bool>.Default.Equals(CanModifyContentRestriction, other.CanModifyContentRestriction) &&
        EqualityComparer<bool>.Default.Equals(CanChangeSecurityUpdateEnabled, other.CanChangeSecurityUpdateEnabled) &&
        EqualityComparer<bool>.Default.Equals(CanAcceptOwnership, other.CanAcceptOwnership) &&
        EqualityComparer<bool>.Default.Equals(CanReadLabels, other.CanReadLabels) &&
        EqualityComparer<bool>.Default.Equals(CanModifyLabels, other.CanModifyLabels) &&
        EqualityComparer<bool>.Default.Equals(CanModifyEditorContentRestriction, other.CanModifyEditorContentRestriction) &&
        EqualityComparer<bool>.Default.Equals(CanModifyOwnerContentRestriction, other.CanModifyOwnerContentRestriction) &&
        EqualityComparer<bool>.Default.Equals(CanRemoveContentRestriction, other.CanRemoveContentRestriction) &&
        EqualityComparer<bool>.Default.Equals(CanDisableInheritedPermissions, other.CanDisableInheritedPermissions) &&
        EqualityComparer<bool>.Default.Equals(CanEnableInheritedPermissions, other.CanEnableInheritedPermissions) &&
        EqualityComparer<bool>.Default.Equals(CanChangeItemDownloadRestriction, other.CanChangeItemDownloadRestriction) &&
        EqualityComparer<bool>.Default.Equals(CanStartApproval, other.CanStartApproval) &&
        EqualityComparer<bool>.Default.Equals(CanAccessViaGenAi, other.CanAccessViaGenAi)
        );
    
    /// <summary>
    /// Runs for every with-expression: it copies the JsonRecord part through base(original) and
    /// then each of the 35 flags, and the with-expression applies its own assignments afterwards. A
    /// flag missing here would come out false in every copy.
    /// </summary>
    protected DriveEntryJsonCapabilities
    (
        DriveEntryJsonCapabilities original
    )
    : base(original)
    {
        CanChangeViewersCanCopyContent = original.CanChangeViewersCanCopyContent;
        CanEdit = original.CanEdit;
        CanCopy = original.CanCopy;
        CanComment = original.CanComment;
        CanAddChildren = original.CanAddChildren;
        CanDelete = original.CanDelete;
        CanDownload = original.CanDownload;
        CanListChildren = original.CanListChildren;
        CanRemoveChildren = original.CanRemoveChildren;
        CanRename = original.CanRename;
        CanTrash = original.CanTrash;
        CanReadRevisions = original.CanReadRevisions;
        CanChangeCopyRequiresWriterPermission = original.CanChangeCopyRequiresWriterPermission;
        CanMoveItemIntoTeamDrive = original.CanMoveItemIntoTeamDrive;
        CanUntrash = original.CanUntrash;
        CanModifyContent = original.CanModifyContent;
        CanMoveItemOutOfDrive = original.CanMoveItemOutOfDrive;
        CanAddMyDriveParent = original.CanAddMyDriveParent;
        CanRemoveMyDriveParent = original.CanRemoveMyDriveParent;
        CanMoveItemWithinDrive = original.CanMoveItemWithinDrive;
        CanShare = original.CanShare;
        CanMoveChildrenWithinDrive = original.CanMoveChildrenWithinDrive;
        CanModifyContentRestriction = original.CanModifyContentRestriction;
        CanChangeSecurityUpdateEnabled = original.CanChangeSecurityUpdateEnabled;
        CanAcceptOwnership = original.CanAcceptOwnership;
        CanReadLabels = original.CanReadLabels;
        CanModifyLabels = original.CanModifyLabels;
        CanModifyEditorContentRestriction = original.CanModifyEditorContentRestriction;
        CanModifyOwnerContentRestriction = original.CanModifyOwnerContentRestriction;
        CanRemoveContentRestriction = original.CanRemoveContentRestriction;
        CanDisableInheritedPermissions = original.CanDisableInheritedPermissions;
        CanEnableInheritedPermissions = original.CanEnableInheritedPermissions;
        CanChangeItemDownloadRestriction = original.CanChangeItemDownloadRestriction;
        CanStartApproval = original.CanStartApproval;
        // Last copied flag; keep this list matched to the property list.
        CanAccessViaGenAi = original.CanAccessViaGenAi;
    }

    /// <summary>
    /// Public parameterless constructor for object initializers; every flag starts false until it
    /// is set.
    /// </summary>
    public DriveEntryJsonCapabilities
    ()
    {
    }
}
