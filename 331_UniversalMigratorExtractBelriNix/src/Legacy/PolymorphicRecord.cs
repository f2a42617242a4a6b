/*
 * Types for records that point at another object whose kind varies. PolymorphicRecord adds
 * required Parent and Container references. Each PolymorphicReference pairs an id with an
 * ObjectType and is built by Create.
 */
namespace UniversalMigrator.Extract.BelriNix.Legacy
{
    internal abstract partial record PolymorphicRecord : LegacyRecord<string>
    {
        public required PolymorphicReference Parent { get; init; }
        public required PolymorphicReference Container { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
    }

    internal record PolymorphicReference : LegacyRecord<string>
    {
        public required ObjectType Type { get; init; }

        public static PolymorphicReference Create(String Id, ObjectType Type) => new()
        {
            Id = Id,
            Type = Type
        };

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
    }
}
