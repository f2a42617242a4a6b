/*
 * Typed references to other packets, each holding one string Id. FrameIdReferenceBase keeps the
 * Id, shows it in the debugger display, and counts as valid only when its base is valid and the Id
 * is not blank. FrameIdReference<TPacket> ties a reference to a packet type, and each named class
 * below fixes that type for one kind of packet. The classes marked as extended add a Kind string,
 * and for contacts a Role string as well.
 */
namespace UniversalMigrator.Storage;

/// <summary>
/// Asks EF Core for an index on the Id column.
/// </summary>
[Index(nameof(Id))]
public class FrameIdReference : FrameIdReferenceBase;

/// <summary>
/// A base class for references that only carry an Id. PolymorphicId builds on it to add a Type.
/// </summary>
public class FrameIdReferenceBase : OwnedMember, IHasId
{
	//=========================================================================================================================
	#region CONSTRUCTORS

	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public string Id { get; set; } = string.Empty;
	#endregion
	//=========================================================================================================================
	#region METHODS



	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The Id goes into the Id part of the base display.
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
	}

	public override bool IsValid()
	{
		// An empty Id makes the reference invalid, so packets that require a reference fail their
		// own IsValid.
		return base.IsValid() && Id.IsNotBlank();
	}

	#endregion
}

/// <summary>
/// The type argument adds no member. It only records, in the type, which kind of packet the Id
/// names, so a MatterPacketId cannot be passed where a UserPacketId is expected.
/// </summary>
public class FrameIdReference<TPacket> : FrameIdReference where TPacket : Packet;


/// <summary>
/// Each line below fixes the packet type of one reference class and adds nothing else.
/// </summary>
public class CustomObjectInstancePacketId : FrameIdReference<CustomObjectInstancePacket>;
public class ContactCategoryPacketId : FrameIdReference<ContactCategoryPacket>;
public class UserPacketId            : FrameIdReference<UserPacket>;
public class UserCategoryPacketId    : FrameIdReference<UserCategoryPacket>;
public class OfficePacketId          : FrameIdReference<OfficePacket>;
public class CalendarPacketId        : FrameIdReference<CalendarEntryPacket>;
public class CalendarEntryPacketId   : FrameIdReference<CalendarEntryPacket>;
public class ReminderPacketId        : FrameIdReference<ReminderPacket>;

public class CalendarEntryCategoryPacketId: FrameIdReference<CalendarEntryCategoryPacket>;


public class MatterCategoryPacketId: FrameIdReference<MatterCategoryPacket>;
public class CommunicationPacketId : FrameIdReference<CommunicationPacket>;


public class TimeActivityTemplatePacketId: FrameIdReference<TimeActivityTemplatePacket>;
public class ExpenseActivityTemplatePacketId: FrameIdReference<ExpenseActivityTemplatePacket>;
public class FeeActivityTemplatePacketId: FrameIdReference<FeeActivityTemplatePacket>;

public class TimeActivityPacketId: FrameIdReference<TimeActivityPacket>;
public class ExpenseActivityPacketId: FrameIdReference<ExpenseActivityPacket>;
public class FeeActivityPacketId: FrameIdReference<FeeActivityPacket>;



public class ArInvoicePacketId: FrameIdReference<ArInvoicePacket>;
public class ArPaymentPacketId: FrameIdReference<ArPaymentPacket>;
public class ApInvoicePacketId: FrameIdReference<ApInvoicePacket>;
public class ApPaymentPacketId: FrameIdReference<ApPaymentPacket>;

public class GlBankAccountPacketId: FrameIdReference<GlBankAccountPacket>;
public class GlTransactionPacketId: FrameIdReference<GlTransactionPacket>;
public class GlCategoryPacketId   : FrameIdReference<GlCategoryPacket>;
public class GlActivityPacketId   : FrameIdReference<GlActivityPacket>;

/// <summary>
/// Serves as the base for the contact references with a kind and a role further down.
/// </summary>
public class ContactPacketId                 : FrameIdReference<ContactPacket>;

//=========================================================================================================================
// EXTENDED REFERENCE IDs

public class ContactIdKind : ContactPacketId
{
	/// <summary>
	/// A contact reference that also carries a Kind string, blank by default.
	/// </summary>
	public string Kind { get; set; } = string.Empty;
}

/// <summary>
/// Adds a Role on top of the contact and kind, blank by default.
/// </summary>
public class ContactIdKindRole : ContactIdKind
{
	public string Role { get; set; } = string.Empty;
}

/// <summary>
/// A file reference with a Kind. It builds on DocumentFilePacketId, which is declared further down
/// in this file.
/// </summary>
public class DocumentFileIdKind : DocumentFilePacketId
{
	public string Kind { get; set; } = string.Empty;
}

/// <summary>
/// A communication reference with a Kind, blank by default.
/// </summary>
public class CommunicationIdKind : CommunicationPacketId
{
	public string Kind { get; set; } = string.Empty;
}

//=========================================================================================================================

public class PhysicalFolderPacketId : FrameIdReference<PhysicalFolderPacket>;
/// <summary>
/// Constructors elsewhere build this reference from a matter id through From with the matter table
/// name.
/// </summary>
public class MatterPacketId         : FrameIdReference<MatterPacket>;
public class ActivityTagCategoryPacketId: FrameIdReference<ActivityTagCategoryPacket>;
public class ActivityTagPacketId       : FrameIdReference<ActivityTagPacket>;

public class CustomObjectDefinitionPacketId: FrameIdReference<CustomObjectDefinitionPacket>;
public class CustomFieldDefinitionPacketId    : FrameIdReference<CustomFieldDefinitionPacket>;

public class CustomFieldPresetPacketId  : FrameIdReference<CustomFieldPresetPacket>;
public class CustomFieldCategoryPacketId: FrameIdReference<CustomFieldCategoryPacket>;


public class DocumentCategoryPacketId: FrameIdReference<DocumentCategoryPacket>;
public class DocumentFilePacketId: FrameIdReference<DocumentFilePacket>;
public class DocumentFileVersionPacketId: FrameIdReference<DocumentFileVersionPacket>;

public class NoteCategoryPacketId: FrameIdReference<NoteCategoryPacket>;
public class TextSnippetPacketId: FrameIdReference<TextSnippetPacket>;

public class RateClassPacketId: FrameIdReference<RateClassPacket>;



public class TaskEntryCategoryPacketId: FrameIdReference<TaskEntryCategoryPacket>;
public class TaskEntryPacketId        : FrameIdReference<TaskEntryPacket>;

public class TagPacketId: FrameIdReference<TagPacket>;

public class PracticeAreaPacketId: FrameIdReference<PracticeAreaPacket>;
public class MatterStagePacketId: FrameIdReference<MatterStagePacket>;
/// <summary>
/// This class is named without the Packet suffix, but its type argument is still LocationPacket.
/// </summary>
public class LocationId         : FrameIdReference<LocationPacket>;


/// <summary>
/// The last typed reference, which points to an insurance policy packet.
/// </summary>
public class InsurancePolicyPacketId: FrameIdReference<InsurancePolicyPacket>;
