/*
 * Builds LINQ orderings for queryables of Frame<TPacket> by assembling expression trees at run
 * time, so a query provider receives sort-key expressions it can translate rather than opaque
 * compiled delegates. Each ordering method reads values from a frame's Final packet, such as
 * display order, percentage, date, folder path or the Created and Updated timestamps, and every
 * one ends with the frame's Row as its last key. Default looks up the ordering for a packet type
 * in the private Defaults table of per-type delegates and falls back to ByRow for any type not
 * listed. The methods only compose a query, and no sorting happens until the caller enumerates the
 * result.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;

namespace UniversalMigrator.Storage
{
    /// <summary>
    /// Holds no mutable state, because the Defaults table is built once when the type is first
    /// used. Its keys are closed Frame&lt;T&gt; types, and each value is a Func from a queryable of
    /// that frame type to an ordered one. When a method group such as ByDisplayOrder is wrapped in
    /// that Func, the compiler infers TPacket from the delegate type and checks the method's
    /// constraints, so an entry pairing a packet without IDisplayOrder with ByDisplayOrder would
    /// not compile. ToImmutableDictionary throws on a duplicate key, so listing one frame type
    /// twice makes the type's initialization fail.
    /// </summary>
    public static class ActionPlanBuilderOrdering
    {
        /// <summary>
        /// This dictionary is keyed by the frame type of a packet type.
        /// The IQueryable type operates on a collection of frames.
        /// For each packet type, we associate a default ordering.
        /// </summary>
        private static ImmutableDictionary<Type, Delegate> Defaults { get; } = ((new (Type, Delegate)[]
        {
            (typeof(Frame<DocumentFilePacket>), new Func<IQueryable<Frame<DocumentFilePacket>>, IOrderedQueryable<Frame<DocumentFilePacket>>>(ByFolderName)),
            (typeof(Frame<DocumentFolderPacket>), new Func<IQueryable<Frame<DocumentFolderPacket>>, IOrderedQueryable<Frame<DocumentFolderPacket>>>(ByFolderName)),
            (typeof(Frame<DocumentFileVersionPacket>), new Func<IQueryable<Frame<DocumentFileVersionPacket>>, IOrderedQueryable<Frame<DocumentFileVersionPacket>>>(ByDisplayOrder)),
            (typeof(Frame<EmailAddressPacket>), new Func<IQueryable<Frame<EmailAddressPacket>>, IOrderedQueryable<Frame<EmailAddressPacket>>>(ByDisplayOrder)),
            (typeof(Frame<SocialAddressPacket>), new Func<IQueryable<Frame<SocialAddressPacket>>, IOrderedQueryable<Frame<SocialAddressPacket>>>(ByDisplayOrder)),
            (typeof(Frame<PhoneAddressPacket>), new Func<IQueryable<Frame<PhoneAddressPacket>>, IOrderedQueryable<Frame<PhoneAddressPacket>>>(ByDisplayOrder)),
            (typeof(Frame<PostalAddressPacket>), new Func<IQueryable<Frame<PostalAddressPacket>>, IOrderedQueryable<Frame<PostalAddressPacket>>>(ByDisplayOrder)),
            (typeof(Frame<WebAddressPacket>), new Func<IQueryable<Frame<WebAddressPacket>>, IOrderedQueryable<Frame<WebAddressPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CalendarEntryParticipatingEntityPacket>), new Func<IQueryable<Frame<CalendarEntryParticipatingEntityPacket>>, IOrderedQueryable<Frame<CalendarEntryParticipatingEntityPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CalendarEntryParticipatingEmailAddressPacket>), new Func<IQueryable<Frame<CalendarEntryParticipatingEmailAddressPacket>>, IOrderedQueryable<Frame<CalendarEntryParticipatingEmailAddressPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CalendarEntryRelatedEntityPacket>), new Func<IQueryable<Frame<CalendarEntryRelatedEntityPacket>>, IOrderedQueryable<Frame<CalendarEntryRelatedEntityPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CommunicationParticipatingEntityPacket>), new Func<IQueryable<Frame<CommunicationParticipatingEntityPacket>>, IOrderedQueryable<Frame<CommunicationParticipatingEntityPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CommunicationParticipatingEmailAddressPacket>), new Func<IQueryable<Frame<CommunicationParticipatingEmailAddressPacket>>, IOrderedQueryable<Frame<CommunicationParticipatingEmailAddressPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CommunicationParticipatingPhoneNumberPacket>), new Func<IQueryable<Frame<CommunicationParticipatingPhoneNumberPacket>>, IOrderedQueryable<Frame<CommunicationParticipatingPhoneNumberPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CustomFieldDefinitionPacket>), new Func<IQueryable<Frame<CustomFieldDefinitionPacket>>, IOrderedQueryable<Frame<CustomFieldDefinitionPacket>>>(ByDisplayOrder)),
            (typeof(Frame<CustomFieldPresetPacket>), new Func<IQueryable<Frame<CustomFieldPresetPacket>>, IOrderedQueryable<Frame<CustomFieldPresetPacket>>>(ByDisplayOrder)),
            (typeof(Frame<MatterParticipatingEntityPacket>), new Func<IQueryable<Frame<MatterParticipatingEntityPacket>>, IOrderedQueryable<Frame<MatterParticipatingEntityPacket>>>(ByPercentageDisplayOrder_OldToNew)),
            (typeof(Frame<GlActivityPacket>), new Func<IQueryable<Frame<GlActivityPacket>>, IOrderedQueryable<Frame<GlActivityPacket>>>(ByDate_OldToNew))
        })
            .ToImmutableDictionary(x => x.Item1, x => x.Item2));

        /// <summary>
        /// Returns the ordering registered for Frame&lt;TPacket&gt;, or plain Row order when none
        /// is registered. For example, Default&lt;EmailAddressPacket&gt; finds ByDisplayOrder and
        /// Default&lt;GlActivityPacket&gt; finds ByDate_OldToNew, while a packet type absent from
        /// the table gets ByRow.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> Default<TPacket>(IQueryable<Frame<TPacket>> Input)
            where TPacket : Packet, new()
        {
            IOrderedQueryable<Frame<TPacket>> Output;
            // The lookup is keyed by the closed frame type, and the stored Delegate must also cast
            // to the exact Func for this TPacket. An entry whose delegate was built for a
            // different frame type fails the pattern test and silently takes the ByRow branch
            // instead of throwing.
            if (Defaults.TryGetValue(typeof(Frame<TPacket>), out Delegate Function) && Function is Func<IQueryable<Frame<TPacket>>, IOrderedQueryable<Frame<TPacket>>> Specific)
            {
                // Invoking the delegate only wraps Input in a further query expression, so the
                // sort itself runs when the result is enumerated.
                Output = Specific(Input);
            }
            else
            {
                // Used for any packet type not in Defaults, and sorts ascending by Row alone.
                Output = ByRow(Input);
            }


            return Output;
        }

        /// <summary>
        /// Sorts ascending by the frame's Row, which every other ordering in this class also uses
        /// as its final tie-breaker.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> ByRow<TPacket>(IQueryable<Frame<TPacket>> Input)
            where TPacket : Packet, new()
        {            
            // The name given here is only a label in the tree. What binds the lambda is this
            // ParameterExpression object, passed to both Expression.Property and
            // Expression.Lambda.
            ParameterExpression ByFrameRowExpression = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            // Row is looked up on the non-generic Frame type, so one PropertyInfo serves every
            // Frame<TPacket>; Expression.Property throws unless Frame<TPacket> derives from Frame.
            // Expression.Lambda throws unless Row is exactly long, because a value-type body must
            // match the declared result type.
            Expression<Func<Frame<TPacket>, long>> ByFrameRowLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long>>(Expression.Property(ByFrameRowExpression, typeof(Frame).GetProperty(nameof(Frame.Row))), ByFrameRowExpression);
            // Queryable.OrderBy receives the expression tree itself, so the provider decides how
            // frames.Row is evaluated or translated.
            IOrderedQueryable<Frame<TPacket>> OrderedFrames = Input.OrderBy(ByFrameRowLambdaExpression);
            return OrderedFrames;
        }

        /// <summary>
        /// This puts the highest display order and the most recently updated/created at the top.<br />
        /// Order by row is the fallback.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> ByDisplayOrder_OldToNew<TPacket>(this IQueryable<Frame<TPacket>> Input)
            where TPacket : Packet, IDisplayOrder, new()
        {
            // Each sort key gets its own ParameterExpression, and each lambda below is built only
            // from the parameter it declares, so every key selector stands alone. A lambda whose
            // body used a parameter it does not declare would fail when compiled or translated.
            ParameterExpression DisplayBlock_AccessFrame = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            ParameterExpression DisplayBlock_AccessDatedFrame = Expression.Parameter(typeof(Frame<TPacket>), "datedFrames");
            ParameterExpression DisplayBlock_AccessOrderedFrame = Expression.Parameter(typeof(Frame<TPacket>), "orderedFrames");
            ParameterExpression ByFrameRowExpression = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            // DisplayOrder is read through the Packet base type's property on the frame's Final
            // packet, even though the constraint also names IDisplayOrder. The lambda is typed
            // long?, so Packet.DisplayOrder must be exactly long? or Expression.Lambda throws each
            // time this method runs.
            Expression<Func<Frame<TPacket>, long?>> ByDisplayOrderLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long?>>(Expression.Property(Expression.Property(DisplayBlock_AccessFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.DisplayOrder))), DisplayBlock_AccessFrame);
            // The key walks Final, then Updated, then At. When evaluated in memory, the whole path
            // is executed, so a null Final or Updated makes key evaluation throw rather than sort
            // as a null key.
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateUpdatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessOrderedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Updated))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessOrderedFrame);
            // Created.At is bound to a third parameter, DisplayBlock_AccessDatedFrame; which
            // ParameterExpression each lambda declares matters, not its name.
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateCreatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessDatedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Created))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessDatedFrame);
            Expression<Func<Frame<TPacket>, long>> ByFrameRowLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long>>(Expression.Property(ByFrameRowExpression, typeof(Frame).GetProperty(nameof(Frame.Row))), ByFrameRowExpression);
            // All four keys descend. For example, display orders 3, null and 1 come out 3, 1, null
            // under in-memory comparison, because the default comparer for a nullable treats null
            // as smaller than any value. Ties on display order go to the later Updated.At, then
            // the later Created.At, then the higher Row. The Defaults table maps no type to this
            // method.
            IOrderedQueryable<Frame<TPacket>> OrderedFrames = Input.OrderByDescending(ByDisplayOrderLambdaExpression).ThenByDescending(ByDateUpdatedLambdaExpression).ThenByDescending(ByDateCreatedLambdaExpression).ThenByDescending(ByFrameRowLambdaExpression);
            return OrderedFrames;
        }

        /// <summary>
        /// Registered in Defaults for GlActivityPacket. Sorts ascending by the packet's IDate.Date,
        /// then by Created.At before Updated.At, then by Row, so the earliest-dated entries come
        /// first. Created and Updated break ties in the reverse order from the display-order
        /// methods.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> ByDate_OldToNew<TPacket>(this IQueryable<Frame<TPacket>> Input)
            where TPacket : Packet, IDate, new()
        {
            ParameterExpression DisplayBlock_AccessFrame = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            ParameterExpression DisplayBlock_AccessDatedFrame = Expression.Parameter(typeof(Frame<TPacket>), "datedFrames");
            ParameterExpression DisplayBlock_AccessOrderedFrame = Expression.Parameter(typeof(Frame<TPacket>), "orderedFrames");
            ParameterExpression ByFrameRowExpression = Expression.Parameter(typeof(Frame<TPacket>), "frames");            
            // Date is read through the IDate interface property on Final. Expression.Property
            // accepts that interface PropertyInfo because TPacket implements IDate, and the
            // lambda's DateTimeOffset? result must match the property's type exactly.
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(DisplayBlock_AccessFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(IDate).GetProperty(nameof(IDate.Date))), DisplayBlock_AccessFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateUpdatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessOrderedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Updated))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessOrderedFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateCreatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessDatedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Created))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessDatedFrame);
            Expression<Func<Frame<TPacket>, long>> ByFrameRowLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long>>(Expression.Property(ByFrameRowExpression, typeof(Frame).GetProperty(nameof(Frame.Row))), ByFrameRowExpression);
            // For example, two entries with equal Date values, one created at 09:00 and one at
            // 10:00, come out 09:00 first. Only when Date and Created.At both tie does Updated.At
            // decide, and Row comes last.
            IOrderedQueryable<Frame<TPacket>> OrderedFrames = Input.OrderBy(ByDateLambdaExpression).ThenBy(ByDateCreatedLambdaExpression).ThenBy(ByDateUpdatedLambdaExpression).ThenBy(ByFrameRowLambdaExpression);
            return OrderedFrames;
        }

        /// <summary>
        /// Registered for the document file and folder packets. Groups frames by the Final packet's
        /// Folder.RelativePath, compared as strings, and keeps Row order within each folder. In
        /// memory the string comparison is culture-sensitive through
        /// Comparer&lt;string&gt;.Default, while a database applies its own collation.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> ByFolderName<TPacket>(this IQueryable<Frame<TPacket>> Input)
            where TPacket : DocumentContentPacket, new()
        {
            // One parameter serves both lambdas here, which is valid because each lambda declares
            // it as its own parameter.
            ParameterExpression ByFrameRowExpression = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            // The path reads Final, then the Folder declared on DocumentContentPacket, then
            // FolderMember.RelativePath. The constraint TPacket : DocumentContentPacket is what
            // lets that base-class property apply to the frame's packet expression.
            Expression<Func<Frame<TPacket>, string>> ByFolderNameLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, string>>(Expression.Property(Expression.Property(Expression.Property(ByFrameRowExpression, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(DocumentContentPacket).GetProperty(nameof(DocumentContentPacket.Folder))), typeof(FolderMember).GetProperty(nameof(FolderMember.RelativePath))), ByFrameRowExpression);
            Expression<Func<Frame<TPacket>, long>> ByFrameRowLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long>>(Expression.Property(ByFrameRowExpression, typeof(Frame).GetProperty(nameof(Frame.Row))), ByFrameRowExpression);
            // Frames with the same relative path fall back to ascending Row, so their relative
            // order follows Row.
            IOrderedQueryable<Frame<TPacket>> OrderedFrames = Input.OrderBy(ByFolderNameLambdaExpression).ThenBy(ByFrameRowLambdaExpression);
            return OrderedFrames;
        }

        /// <summary>
        /// The ordering the Defaults table assigns to most packet types, including the address
        /// packets, file versions, custom field definitions and presets, and calendar and
        /// communication participants. It uses the same four keys as ByDisplayOrder_OldToNew, but
        /// every key ascends: lowest display order first, then earliest Updated.At, earliest
        /// Created.At and lowest Row.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> ByDisplayOrder<TPacket>(this IQueryable<Frame<TPacket>> Input)
            where TPacket : Packet, IDisplayOrder, new()
        {
            ParameterExpression DisplayBlock_AccessFrame = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            ParameterExpression DisplayBlock_AccessDatedFrame = Expression.Parameter(typeof(Frame<TPacket>), "datedFrames");
            ParameterExpression DisplayBlock_AccessOrderedFrame = Expression.Parameter(typeof(Frame<TPacket>), "orderedFrames");
            // This parameter shares the label "frames" with DisplayBlock_AccessFrame, but they are
            // distinct objects, and labels in an expression tree need not be unique.
            ParameterExpression ByFrameRowExpression = Expression.Parameter(typeof(Frame<TPacket>), "frames");            
            Expression<Func<Frame<TPacket>, long?>> ByDisplayOrderLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long?>>(Expression.Property(Expression.Property(DisplayBlock_AccessFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.DisplayOrder))), DisplayBlock_AccessFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateUpdatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessOrderedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Updated))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessOrderedFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateCreatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessDatedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Created))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessDatedFrame);
            Expression<Func<Frame<TPacket>, long>> ByFrameRowLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long>>(Expression.Property(ByFrameRowExpression, typeof(Frame).GetProperty(nameof(Frame.Row))), ByFrameRowExpression);
            // For example, display orders 2, null and 1 come out null, 1, 2 in memory, since null
            // compares below any value. A frame with no display order therefore leads rather than
            // trails.
            IOrderedQueryable<Frame<TPacket>> OrderedFrames = Input.OrderBy(ByDisplayOrderLambdaExpression).ThenBy(ByDateUpdatedLambdaExpression).ThenBy(ByDateCreatedLambdaExpression).ThenBy(ByFrameRowLambdaExpression);
            return OrderedFrames;
        }


        /// <summary>
        /// Registered for MatterParticipatingEntityPacket. Percentage is the only ascending key,
        /// and the display order, Updated.At, Created.At and Row that break its ties all descend.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> ByPercentageDisplayOrder_OldToNew<TPacket>(this IQueryable<Frame<TPacket>> Input)
            where TPacket : Packet, IPercentage, IDisplayOrder, new()
        {
            ParameterExpression DisplayBlock_AccessFrame = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            ParameterExpression DisplayBlock_AccessDatedFrame = Expression.Parameter(typeof(Frame<TPacket>), "datedFrames");
            ParameterExpression DisplayBlock_AccessOrderedFrame = Expression.Parameter(typeof(Frame<TPacket>), "orderedFrames");
            ParameterExpression ByFrameRowExpression = Expression.Parameter(typeof(Frame<TPacket>), "frames");      


            // Percentage comes from the IPercentage interface property and must be exactly
            // decimal? for the lambda to build. This lambda and the display-order lambda each
            // declare the same DisplayBlock_AccessFrame parameter, which each binds independently.
            Expression<Func<Frame<TPacket>, decimal?>> ByPercentageLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, decimal?>>(Expression.Property(Expression.Property(DisplayBlock_AccessFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(IPercentage).GetProperty(nameof(IPercentage.Percentage))), DisplayBlock_AccessFrame);
            Expression<Func<Frame<TPacket>, long?>> ByDisplayOrderLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long?>>(Expression.Property(Expression.Property(DisplayBlock_AccessFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.DisplayOrder))), DisplayBlock_AccessFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateUpdatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessOrderedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Updated))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessOrderedFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateCreatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessDatedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Created))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessDatedFrame);
            Expression<Func<Frame<TPacket>, long>> ByFrameRowLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long>>(Expression.Property(ByFrameRowExpression, typeof(Frame).GetProperty(nameof(Frame.Row))), ByFrameRowExpression);
            // For example, participants at 25, 25 and 50 percent put both 25 percent frames first.
            // Between those two, the one with display order 4 precedes the one with 2, and the 50
            // percent frame comes last.
            IOrderedQueryable<Frame<TPacket>> OrderedFrames = Input.OrderBy(ByPercentageLambdaExpression).ThenByDescending(ByDisplayOrderLambdaExpression).ThenByDescending(ByDateUpdatedLambdaExpression).ThenByDescending(ByDateCreatedLambdaExpression).ThenByDescending(ByFrameRowLambdaExpression);
            return OrderedFrames;
        }

        /// <summary>
        /// Mirror of ByPercentageDisplayOrder_OldToNew: highest Percentage first, with ties broken
        /// by ascending display order, Updated.At, Created.At and Row. The Defaults table maps no
        /// packet type to this method.
        /// </summary>
        public static IOrderedQueryable<Frame<TPacket>> ByPercentageDisplayOrder_NewToOld<TPacket>(this IQueryable<Frame<TPacket>> Input)
            where TPacket : Packet, IPercentage, IDisplayOrder, new()
        {
            ParameterExpression DisplayBlock_AccessFrame = Expression.Parameter(typeof(Frame<TPacket>), "frames");
            ParameterExpression DisplayBlock_AccessDatedFrame = Expression.Parameter(typeof(Frame<TPacket>), "datedFrames");
            ParameterExpression DisplayBlock_AccessOrderedFrame = Expression.Parameter(typeof(Frame<TPacket>), "orderedFrames");
            ParameterExpression ByFrameRowExpression = Expression.Parameter(typeof(Frame<TPacket>), "frames");      

            Expression<Func<Frame<TPacket>, decimal?>> ByPercentageLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, decimal?>>(Expression.Property(Expression.Property(DisplayBlock_AccessFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(IPercentage).GetProperty(nameof(IPercentage.Percentage))), DisplayBlock_AccessFrame);
            Expression<Func<Frame<TPacket>, long?>> ByDisplayOrderLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long?>>(Expression.Property(Expression.Property(DisplayBlock_AccessFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.DisplayOrder))), DisplayBlock_AccessFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateUpdatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessOrderedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Updated))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessOrderedFrame);
            Expression<Func<Frame<TPacket>, DateTimeOffset?>> ByDateCreatedLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, DateTimeOffset?>>(Expression.Property(Expression.Property(Expression.Property(DisplayBlock_AccessDatedFrame, typeof(Frame<TPacket>).GetProperty(nameof(Frame<TPacket>.Final))), typeof(Packet).GetProperty(nameof(Packet.Created))), typeof(DateMember).GetProperty(nameof(DateMember.At))), DisplayBlock_AccessDatedFrame);
            Expression<Func<Frame<TPacket>, long>> ByFrameRowLambdaExpression = Expression.Lambda<Func<Frame<TPacket>, long>>(Expression.Property(ByFrameRowExpression, typeof(Frame).GetProperty(nameof(Frame.Row))), ByFrameRowExpression);
            // For example, with percentages 25, 50 and 25 and display orders 4, 1 and 2, the 50
            // percent frame comes first. Next comes the 25 percent frame with display order 2,
            // then the one with 4.
            IOrderedQueryable<Frame<TPacket>> OrderedFrames = Input.OrderByDescending(ByPercentageLambdaExpression).ThenBy(ByDisplayOrderLambdaExpression).ThenBy(ByDateUpdatedLambdaExpression).ThenBy(ByDateCreatedLambdaExpression).ThenBy(ByFrameRowLambdaExpression);
            return OrderedFrames;
        }
    }
}
