/*
 * Defines the option records that configure the migration engine, together with extension helpers
 * that read them. Value options count as enabled only when their base says so and their value is
 * non-null. Packet options match table names taken from MigrationDbContextTables: each generic
 * layer adds one matching role (packet, parent, child), and the Included_* methods turn those
 * predicates into lists of schema table names. The filtering extensions feed those names into
 * query filters. FlagOptions lets callers treat a null option as disabled or as a chosen default.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Storage;

// ReSharper disable once CheckNamespace
namespace UniversalMigrator.Agents {
    #region Descendant Types

    #region Null Values

    public record Include_Value<TValue> : Include_Value {

        public TValue Value { get; init; }

        public Include_Value() {
            Value = GetDefaultValue();
        }

        protected virtual TValue GetDefaultValue() {
            return default;
        }
						/// <summary>
						/// A null Value disables the option even when the base would enable it, so
						/// for the nullable-array options below, leaving Value unset turns them
						/// off.
						/// </summary>
						public	override			bool				IsEnabled				()							{ return base.IsEnabled() && Value != null; }

						/// <summary>
						/// Returns default instead of Value whenever IsEnabled is false. For
						/// example, a disabled Save_Batch_Sizes yields null even if its Value holds
						/// sizes.
						/// </summary>
						public	TValue	TryGetValue() {
							TValue			Result			= default;

							if ( IsEnabled() ) {
								Result			= Value;
							}

							return Result;
						}
    }

    public record PacketEngineOption<TPacket> : PacketEngineOption where TPacket : Packet, new() {

        /// <summary>
        /// Evaluated once per closed generic type, so every instance for the same TPacket compares
        /// against the same table name.
        /// </summary>
        static string PacketType { get; } = MigrationDbContextTables.GetTableNameForPacket<TPacket>();

        /// <summary>
        /// Matches only while enabled. PolymorphicPacketEngineOption and JoinPacketEngineOption
        /// inherit this, so they match their own packet table too.
        /// </summary>
        public override bool Includes_Packet   ( string Value ) { return IsEnabled() && PacketType == Value; }

        public PacketEngineOption() {
				}
    }

    public record PolymorphicPacketEngineOption<TPacket, TParent> : PacketEngineOption<TPacket>
        where TPacket : Packet, new()
        where TParent : Packet, new() {

        /// <summary>
        /// This hides the inherited PacketType. Includes_Packet keeps using the TPacket name and
        /// Includes_Parent uses this TParent name.
        /// </summary>
        static string PacketType { get; } = MigrationDbContextTables.GetTableNameForPacket<TParent>();

        public override bool Includes_Parent   ( string Value ) { return IsEnabled() && PacketType == Value; }

        public PolymorphicPacketEngineOption() {
				}
    }

    public record JoinPacketEngineOption<TPacket, TParent, TChild> : PolymorphicPacketEngineOption<TPacket, TParent>
        where TPacket : Packet, new()
        where TParent : Packet, new()
				where TChild : Packet, new() {

        static string PacketType { get; } = MigrationDbContextTables.GetTableNameForPacket<TChild>();

        public override bool Includes_Child   ( string Value ) { return IsEnabled() && PacketType == Value; }

        public JoinPacketEngineOption() {
				}
    }

    #endregion

    #region Engine Options

    // Packet Engine Options
    public record PacketEngineOption : ActivateEngineOption {
					/// <summary>
					/// Lazily filters every schema table name through the matching predicate, so
					/// enablement is checked when the result is enumerated. An enabled
					/// PacketEngineOption&lt;X&gt; yields X's table name only if it appears in the
					/// schema.
					/// </summary>
					public virtual IEnumerable<string>				Included_Packets()	{ return MigrationDbContextSchema.Tables.Select(x => x.TableName).Where(Includes_Packet); }
					public virtual IEnumerable<string>				Included_Parents()	{ return MigrationDbContextSchema.Tables.Select(x => x.TableName).Where(Includes_Parent); }
					public			 		IEnumerable<string>				Included_Children()	{ return MigrationDbContextSchema.Tables.Select(x => x.TableName).Where(Includes_Child); }

					public virtual	bool				Includes_Packet				<T>()							{ return Includes_Packet(MigrationDbContextTables.GetTableNameForType<T>()); }
					/// <summary>
					/// The base matches nothing, so a plain PacketEngineOption contributes no names
					/// to any of the three lists.
					/// </summary>
					public virtual	bool				Includes_Packet				( string Value )	{ return false; }

					public virtual	bool				Includes_Parent				<T>()							{ return Includes_Parent(MigrationDbContextTables.GetTableNameForType<T>()); }
					public virtual	bool				Includes_Parent				( string Value )	{ return false; }

					public virtual	bool				Includes_Child				<T>()							{ return Includes_Child(MigrationDbContextTables.GetTableNameForType<T>()); }
					public virtual	bool				Includes_Child				( string Value )	{ return false; }

        public PacketEngineOption() {
						}

	
			}

			public static class PacketEngineOption_Filtering_1 {
					

					/// <summary>
					/// Flattens the parent table names of every given option into one sequence,
					/// which can repeat names, and filters by that. Options with no parent role add
					/// nothing.
					/// </summary>
					public static IQueryable<Frame<CustomFieldDefinitionPacket>>				WhereParentTypeIn				( this IQueryable<Frame<CustomFieldDefinitionPacket>> This, params IEnumerable<PacketEngineOption> Values ) {
							return This.WhereParentTypeIn( Values.SelectMany(x => x.Included_Parents()) );
					}


					public static IQueryable<Frame<CustomFieldCategoryPacket>>					WhereParentTypeIn				( this IQueryable<Frame<CustomFieldCategoryPacket>> This, params IEnumerable<PacketEngineOption> Values ) {
							return This.WhereParentTypeIn( Values.SelectMany(x => x.Included_Parents()) );
					}

			}

			public static class PacketEngineOption_Filtering_2 {

					/// <summary>
					/// The same flattening, available for any PolymorphicPacket frame type.
					/// </summary>
					public static IQueryable<Frame<TPacket>>																		WhereParentTypeIn<TPacket> ( this IQueryable<Frame<TPacket>> This, params IEnumerable<PacketEngineOption> Values )
																																																						where TPacket : PolymorphicPacket, new()
					{
							return This.WhereParentTypeIn( Values.SelectMany(x => x.Included_Parents()) );
					}

			}



    /// <summary>
    /// Each limit is a separate type with the Action_Limit members, so the types can be told apart
    /// by type.
    /// </summary>
    public record Concurrent_Agents : Action_Limit { }

    public record Concurrent_Groups : Action_Limit { }

    public record Concurrent_Items : Action_Limit { }

    public record Save_Batch_Sizes : Include_Value<ImmutableArray<int>?> { }

    public record Save_Batch_Intervals : Include_Value<ImmutableArray<TimeSpan>?> { }

    public record Include_CompletionScript_SourcePath : Include_Value<ImmutableArray<string>?> { }


				#endregion

				#region Helper Functions

				/// <summary>
				/// Most of these helpers map null, disabled or zero-limit options to null, so one
				/// null check stands in for them all.
				/// </summary>
				public static class FlagOptions {

						// The marker that callers at another version put in place of a missing id or
						// name; its text is not in this repository, so it gives its own name.
						public const string NoPad = nameof(NoPad);

						/// <summary>
						/// A Limit of 0 or -1 returns null. A null option falls through the pattern
						/// and comes back as null.
						/// </summary>
						public static T ZeroIsNull<T> (this T This) where T : Action_Limit {
								if ( This is { Limit: < 1 } )		{ return null; }

								return This;
						}
						/// <summary>
						/// Returns null if any value is false. An empty Values returns the option
						/// unchanged.
						/// </summary>
						public static T NullIfFalse<T> (this T This, params IEnumerable<bool> Values) where T : class, IFlagOption {
							if ( Values.Any(x => x == false) )		return null;
							return This;
						}

						/// <summary>
						/// A null option takes the default false and so also returns null.
						/// </summary>
						public static T DisabledIsNull<T> (this T This) where T : class, IFlagOption {
								if ( This.IsEnabled(false) == false ) return null;
								return This;
						}

						/// <summary>
						/// A null option reports Default instead of throwing.
						/// </summary>
						public static bool						IsEnabled		( this IFlagOption     This, bool Default = false )					{ return This is not null ? This.IsEnabled() : Default; }

						/// <summary>
						/// As above, for callers that name the state of a null option
						/// <paramref name="expected"/>.
						/// </summary>
						public static bool						IsEnabled		( this IFlagOption     This, bool? expected )						{ return This is not null ? This.IsEnabled() : expected ?? false; }

						/// <summary>
						/// As above, for callers that name the state of a null option
						/// <paramref name="enabledByDefault"/>.
						/// </summary>
						[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
						public static bool						IsEnabled<TOption>	( this TOption         This, bool enabledByDefault ) where TOption : IFlagOption	{ return This is not null ? This.IsEnabled() : enabledByDefault; }

						/// <summary>
						/// Null entries are skipped, so an empty or all-null list gives false.
						/// </summary>
						public static bool						AreAnyEnabled( params IEnumerable<IFlagOption> Values )															{ return Values.WhereIsNotNull().Any(x => x.IsEnabled()); }
						/// <summary>
						/// Null entries are skipped, so an empty or all-null list gives true.
						/// </summary>
						public static bool						AreAllEnabled( params IEnumerable<IFlagOption> Values )															{ return !Values.WhereIsNotNull().Any(x => x.IsEnabled() == false); }

				}

				#endregion

				#region Base Types

				public record EngineOption<T> : EngineOption {

					/// <summary>
					/// Set through GetDefaultValue during construction, so derived records can
					/// override that method to supply a starting value.
					/// </summary>
					public T				Value					{ get; init; }

					public EngineOption()	{
						Value = GetDefaultValue();
					}

					protected virtual T GetDefaultValue() {
							return default;
					}
			}

			public record EngineOption : DisplayRecord, IEngineOption {

					public override DisplayBuilder 			GetDebuggerDisplayBuilder( DisplayBuilder Builder ) {
							var Result			= base.GetDebuggerDisplayBuilder(Builder);

							// Only options that implement IFlagOption get their enabled state
							// added to the debugger display.
							if ( this is IFlagOption Flag ) {
								Result			= Result.Status.IsEnabled(Flag.IsEnabled());
							}

							return Result;
					}

					public EngineOption() {
					}
			}


			#endregion

			#endregion
	}
