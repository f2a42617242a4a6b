/*
 * Produces expression trees that map a Frame<TPacket> to a grouping key, so frames of one packet
 * type can be partitioned by that key. Per packet type, frames are grouped by their own Id, by a
 * reference to an owning record, or all together. A static cache, built once by
 * GroupByParent_Factory and keyed by the closed Frame<TPacket> type, holds the per-type choices.
 * GroupByParent reads that cache through TryGetOptimized and falls back to grouping by frame Id.
 * The expressions are returned as trees, not compiled delegates, so callers decide how to evaluate
 * them.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;

namespace UniversalMigrator.Storage;

public static partial class ActionPlanBuilderGrouping
{
    /// <summary>
    /// Built once, when the class is first initialized, and read-only afterwards. Values are stored
    /// as the base Expression type because each entry has a different generic delegate type, and
    /// TryGetOptimized casts them back to the typed form.
    /// </summary>
    private static ImmutableDictionary<Type, Expression> GroupByParent_Cache { get; } = GroupByParent_Factory();

    /// <summary>
    /// The as cast yields null whenever the lookup result is not an
    /// Expression&lt;Func&lt;Frame&lt;TPacket&gt;, object&gt;&gt;. GroupByParent treats that null
    /// as meaning no registered grouping.
    /// </summary>
    public static Expression<Func<Frame<TPacket>, object>>? TryGetOptimized<TPacket>() where TPacket : Packet, new()
        => GroupByParent_Cache.TryGetValue(typeof(Frame<TPacket>)) as Expression<Func<Frame<TPacket>, object>>;
    public static Expression<Func<Frame<TPacket>, object>> OneBigGroup<TPacket>() where TPacket : Packet, new()
    {
        // A fresh Guid string is made on each call, so the key differs between calls. Within one
        // expression, every frame evaluates to this same string, so all frames fall into a single
        // group.
        var key = Guid.NewGuid().ToString();
        var paramFrame = Expression.Parameter(typeof(Frame<TPacket>));
        // The body reads Value from a constant anonymous object and never uses the frame
        // parameter, so the key does not depend on the frame.
        return GroupBy<TPacket, object>(Expression.Lambda<Func<Frame<TPacket>, object>>(Expression.Property(Expression.Constant(new { Value = key }), "Value"), paramFrame));
    }
    public static Expression<Func<Frame<TPacket>, object>> GroupByParentId<TPacket>() where TPacket : PolymorphicPacket, new()
    {
        var paramFrame = Expression.Parameter(typeof(Frame<TPacket>));
        // Builds frame => frame.Final.Parent, typed as PolymorphicId, and hands it to
        // GroupByPolymorphicId for the object-typed key. Expression.Property resolves names by
        // reflection when the tree is built, so a missing property throws here rather than at
        // compile time.
        return GroupByPolymorphicId(Expression.Lambda<Func<Frame<TPacket>, PolymorphicId>>(Expression.Property(Expression.Property(paramFrame, nameof(Frame<TPacket>.Final)), nameof(PolymorphicPacket.Parent)), paramFrame));
    }

    /// <summary>
    /// Registered types get their cached key expression. Any other type falls back to frame Id,
    /// which gives one group per distinct Id.
    /// </summary>
    public static Expression<Func<Frame<TPacket>, object>> GroupByParent<TPacket>() where TPacket : Packet, new() => TryGetOptimized<TPacket>() ?? GroupByItem<TPacket>();
    /// <summary>
    /// Returns its argument unchanged. Passing a lambda literal through it fixes TPacket and the
    /// key type, so the lambda is typed as an expression tree.
    /// </summary>
    public static Expression<Func<Frame<TPacket>, TGroupBy>> GroupBy<TPacket, TGroupBy>(Expression<Func<Frame<TPacket>, TGroupBy>> Expression) where TPacket : Packet, new() => Expression;
    public static Expression<Func<Frame<TPacket>, object>> GroupByItem<TPacket>() where TPacket : Packet, new()
    {
        var paramFrame = Expression.Parameter(typeof(Frame<TPacket>));
        // Builds frame => frame.Id. The property name comes from the non-generic Frame through
        // nameof, but it is looked up on Frame<TPacket>.
        return GroupBy<TPacket, object>(Expression.Lambda<Func<Frame<TPacket>, object>>(Expression.Property(paramFrame, nameof(Frame.Id)), paramFrame));
    }

    /// <summary>
    /// The key is the closed Frame&lt;TPacket&gt; type, which is exactly what TryGetOptimized looks
    /// up. The upcast to Expression lets entries of different delegate types share one dictionary.
    /// </summary>
    private static KeyValuePair<Type, Expression> GroupByFactory<TPacket>(Expression<Func<Frame<TPacket>, object>> Expression) where TPacket : Packet, new()
        => KeyValuePair.Create(typeof(Frame<TPacket>), (Expression)Expression);
    private static KeyValuePair<Type, Expression> GroupByItemFactory<TPacket>() where TPacket : Packet, new()
        => GroupByFactory(GroupByItem<TPacket>());
    /// <summary>
    /// Selectors that return a FrameIdReference go through GroupById. Selectors that return a
    /// PolymorphicId go through GroupByPolymorphicIdFactory below and then GroupByPolymorphicId.
    /// Both paths are stored under the frame type.
    /// </summary>
    private static KeyValuePair<Type, Expression> GroupByIdFactory<TPacket>(Expression<Func<Frame<TPacket>, FrameIdReference>> Selector) where TPacket : Packet, new()
        => GroupByFactory(GroupById(Selector));
    private static KeyValuePair<Type, Expression> GroupByPolymorphicIdFactory<TPacket>(Expression<Func<Frame<TPacket>, PolymorphicId>> Selector) where TPacket : Packet, new()                
        => GroupByFactory(GroupByPolymorphicId(Selector));

    /// <summary>
    /// Types registered with GroupByItemFactory are grouped by their own Id. Dependent types are
    /// keyed by a reference to the record they belong to, so all frames sharing that reference fall
    /// into one group. Types not registered here fall back to Id grouping in GroupByParent.
    /// </summary>
    private static ImmutableDictionary<Type, Expression> GroupByParent_Factory()
    {
        Dictionary<Type, Expression> result = [];

        result.Add(GroupByItemFactory<LogPacket>());
        result.Add(GroupByItemFactory<ErrorPacket>());
        result.Add(GroupByItemFactory<CalendarEntryCategoryPacket>());
        {
            // The surrounding braces only group related registrations visually and change neither
            // scope nor order. The collection-expression form passes the entries to an Add
            // overload that takes a collection.
            result.Add([
                GroupByPolymorphicIdFactory<CalendarEntryCategoryParticipatingEntityPacket>(e => e.Final.Participant)
            ]);
        }
        result.Add(GroupByItemFactory<CalendarEntryPacket>());
        {
            result.Add([
                GroupByIdFactory<CalendarEntryRelatedEntityPacket>(e => e.Final.CalendarEntry)
            ]);
            result.Add([
                GroupByIdFactory<CalendarEntryParticipatingEntityPacket>(e => e.Final.CalendarEntry)
            ]);
            result.Add([
                GroupByIdFactory<CalendarEntryParticipatingEmailAddressPacket>(e => e.Final.CalendarEntry)
            ]);
        }
        result.Add(GroupByItemFactory<CommunicationPacket>());
        {
            result.Add([
                GroupByIdFactory<CommunicationRelatedDocumentFilePacket>(e => e.Final.Communication)
            ]);
            result.Add([
                GroupByIdFactory<CommunicationParticipatingEntityPacket>(e => e.Final.Communication)
            ]);
            result.Add([
                GroupByIdFactory<CommunicationParticipatingEmailAddressPacket>(e => e.Final.Communication)
            ]);
            result.Add([
                GroupByIdFactory<CommunicationParticipatingPhoneNumberPacket>(e => e.Final.Communication)
            ]);
            result.Add([
                GroupByIdFactory<CommunicationRelatedEntityPacket>(e => e.Final.Communication)
            ]);
        }
        result.Add(GroupByItemFactory<ContactPacket>());
        result.Add(GroupByItemFactory<ContactCategoryPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<ContactCategoryParticipatingEntityPacket>(e => e.Final.Participant)
            ]);
        }
        {
            // These address types are keyed by a PolymorphicId Parent rather than a typed Id
            // reference, so addresses sharing the same Parent value share a group.
            result.Add([
                GroupByPolymorphicIdFactory<PhoneAddressPacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<PostalAddressPacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<EmailAddressPacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<SocialAddressPacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<WebAddressPacket>(e => e.Final.Parent)
            ]);
        }
        result.Add(GroupByItemFactory<DocumentCategoryPacket>());
        {
            // File versions group by the FrameIdReference to their DocumentFile. Files and folders
            // themselves group by their polymorphic Parent.
            result.Add([
                GroupByIdFactory<DocumentFileVersionPacket>(e => e.Final.DocumentFile)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<DocumentFilePacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<DocumentFolderPacket>(e => e.Final.Parent)
            ]);
        }
        result.Add(GroupByItemFactory<ArInvoicePacket>());
        {
            result.Add([
                GroupByIdFactory<ArInvoiceRelatedEntityPacket>(e => e.Final.ArInvoice)
            ]);
        }
        {
            result.Add([
                GroupByPolymorphicIdFactory<TimeActivityPacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<ExpenseActivityPacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<FeeActivityPacket>(e => e.Final.Parent)
            ]);
        }        
        result.Add(GroupByItemFactory<TimeActivityTemplatePacket>());
        result.Add(GroupByItemFactory<ExpenseActivityTemplatePacket>());
        result.Add(GroupByItemFactory<FeeActivityTemplatePacket>());
        result.Add(GroupByItemFactory<ActivityTagPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<ActivityTagRelatedEntityPacket>(e => e.Final.RelatedTo)
            ]);
        }
        result.Add(GroupByItemFactory<UserPacket>());
        result.Add(GroupByItemFactory<UserCategoryPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<UserCategoryParticipatingEntityPacket>(e => e.Final.Participant)
            ]);
        }
        result.Add(GroupByItemFactory<PracticeAreaPacket>());
        result.Add(GroupByItemFactory<MatterStagePacket>());
        result.Add(GroupByItemFactory<TextSnippetPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<TextSnippetAssignedToEntityPacket>(e => e.Final.AssignedTo)
            ]);
        }
        {
            result.Add([
                GroupByIdFactory<MatterParticipatingEntityPacket>(e => e.Final.Matter)
            ]);
            // Matters are keyed by ClientContact, so all matters of one client contact land in the
            // same group.
            result.Add([
                GroupByIdFactory<MatterPacket>(e => e.Final.ClientContact)
            ]);
        }
        {
            // This type is keyed by its Child reference, unlike most other types here, which use a
            // Parent or owner field.
            result.Add([
                GroupByPolymorphicIdFactory<ContactRelatedEntityPacket>(e => e.Final.Child)
            ]);
        }
        result.Add(GroupByItemFactory<CustomFieldCategoryPacket>());
        {
            result.Add([
                GroupByIdFactory<CustomFieldCategoryParticipatingEntityPacket>(e => e.Final.CustomFieldCategory)
            ]);
        }
        result.Add(GroupByItemFactory<CustomFieldDefinitionPacket>());
        {
            result.Add([
                GroupByIdFactory<CustomFieldPresetPacket>(e => e.Final.CustomFieldDefinition)
            ]);
        }
        result.Add(GroupByItemFactory<ReminderPacket>());
        {
            result.Add([
                GroupByIdFactory<ReminderParticipatingEntityPacket>(e => e.Final.Reminder)
            ]);
            result.Add([
                GroupByIdFactory<ReminderParticipatingEmailPacket>(e => e.Final.Reminder)
            ]);
            result.Add([
                GroupByIdFactory<ReminderRelatedEntityPacket>(e => e.Final.Reminder)
            ]);
        }
        result.Add(GroupByItemFactory<RateClassPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<RateClassParticipatingEntityPacket>(e => e.Final.Participant)
            ]);
        }
        {
            result.Add([
                GroupByPolymorphicIdFactory<RateClassAssignedToEntityPacket>(e => e.Final.AssignedTo)
            ]);
        }
        result.Add(GroupByItemFactory<TaskEntryCategoryPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<TaskEntryCategoryParticipatingEntityPacket>(e => e.Final.Participant)
            ]);
        }
        result.Add(GroupByItemFactory<TaskEntryPacket>());
        {
            result.Add([
                GroupByIdFactory<TaskEntryAssignedToEntityPacket>(e => e.Final.TaskEntry)
            ]);
            result.Add([
                GroupByIdFactory<TaskEntryRelatedEntityPacket>(e => e.Final.TaskEntry)
            ]);
        }
        {
            result.Add([
                GroupByPolymorphicIdFactory<CustomFieldValuePacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<NotePacket>(e => e.Final.Parent)
            ]);
        }
        result.Add(GroupByItemFactory<TagPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<TagRelatedEntityPacket>(e => e.Final.RelatedTo)
            ]);
        }
        result.Add(GroupByItemFactory<GlBankAccountPacket>());
        {
            result.Add([
                GroupByPolymorphicIdFactory<GlActivityPacket>(e => e.Final.Parent)
            ]);
        }
        {
            result.Add([
                GroupByPolymorphicIdFactory<DamagePacket>(e => e.Final.Parent)
            ]);
            result.Add([
                GroupByPolymorphicIdFactory<SecurityPacket>(e => e.Final.Parent)
            ]);
        }

        // Snapshots the mutable dictionary into an immutable one that backs GroupByParent_Cache,
        // so later code cannot alter the registrations.
        return result.ToImmutableDictionary();
    }
}
