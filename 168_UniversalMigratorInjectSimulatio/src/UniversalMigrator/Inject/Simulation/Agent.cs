/*
 * Base for simulation injector agents whose packets are keyed by a string id. It narrows the
 * frames to plan with WhereCanInsert and forms a result view path from each result. It also gives
 * derived agents checks that throw on a blank value, or on a parent reference whose type or id
 * does not resolve to a known contact or matter.
 */
#nullable enable
using System;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation
{
    internal abstract class Agent<TPacket, TOptions> : ConcurrentInjectorAgent9<TPacket, string, TOptions, NoAgentArgs>
        where TPacket : global::UniversalMigrator.Storage.Packet, new()
        where TOptions : class
    {
        protected override global::System.Linq.IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(global::System.Linq.IQueryable<Frame<TPacket>> DbSet)
            => DbSet.WhereCanInsert(true);

        /// <summary>
        /// The path is a slash followed by the result's text, so a result of 42 gives "/42" and a
        /// null result gives "/".
        /// </summary>
        protected override string GetResultViewUrl(object Result) => $"/{Result}";

        /// <summary>
        /// Returns the frame's id for use as its result key, throwing first when that id is blank.
        /// </summary>
        protected string Accept(Frame<TPacket> Input)
        {
            // The id is read once, so the value that is checked is the same value that is
            // returned.
            var Id = Input.Id;
            // A lambda argument can only bind to the expression overload, so the error is built
            // from the Id member expression.
            Require(Input, Id, i => i.Id);
            return Id;
        }

        protected void Require(Frame<TPacket> Input,
            string? Value,
            Expression<Func<Frame<TPacket>, string?>> ValueExpression)
        {
            if (Value.IsBlank())
                throw StorageAccess.InvalidValue(Input, Value, ValueExpression);
        }

        /// <summary>
        /// Throws when the value is blank; the error names the value as the caller wrote it.
        /// </summary>
        protected void Require(Frame<TPacket> Input,
            string? Value,
            [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(Value))] string Property = "")
        {
            if (Value.IsBlank())
                throw FrameExceptions.InvalidValue(Value, Property);
        }

        /// <summary>
        /// Checks that ParentType is the contact or matter table name, then checks that the parent
        /// id is found in the map for that type.
        /// </summary>
        protected void RequireContactOrMatter(Frame<TPacket> Input,
            Map_Id_To_Result<ContactPacket, string> Contacts,
            Map_Id_To_Result<MatterPacket, string> Matters,
            Func<Frame<TPacket>, string?> ParentId,
            Expression<Func<Frame<TPacket>, string?>> ParentIdExpression,
            string ParentType,
            Expression<Func<Frame<TPacket>, string?>> ParentTypeExpression)
        {
            var ValidParentTypes = new[]
            {
                MigrationDbContextTables.GetTableNameForPacket<ContactPacket>(),
                MigrationDbContextTables.GetTableNameForPacket<MatterPacket>()
            };

            // Assert complete set
            StorageAccess.AssertIfInvalid(Input, ParentType, ParentTypeExpression, ValidParentTypes);

            // Any type other than the contact table name goes to the matter lookup.
            if (ParentType == MigrationDbContextTables.GetTableNameForPacket<ContactPacket>())
                // Validate as contact
                StorageAccess.GetOrThrow(Input, Contacts, ParentId, ParentIdExpression);
            else
                // Validate as matter
                StorageAccess.GetOrThrow(Input, Matters, ParentId, ParentIdExpression);
        }
    }
}
