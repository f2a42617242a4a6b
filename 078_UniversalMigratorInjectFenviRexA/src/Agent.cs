/*
 * Abstract base for injector agents that insert packets through the API. Subclasses get API client
 * information and the Data_Insert setting through required init-only properties; the action plan
 * keeps only frames that Data_Insert allows, and static helpers turn a role name into a
 * participant-type key.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal abstract class Agent<TPacket, TKey, TJson, TOptions> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
        where TPacket : Packet, new()
        where TJson : JsonBase<TKey>
        where TOptions : class
    {
        public required ApiClientInfoResults ApiClients
        {
            protected get;
            init;
        }

        public required Data_Insert Data_Insert
        {
            protected get;
            init;
        }

        /// <summary>
        /// Only frames that pass WhereCanInsert for the current Data_Insert setting enter the
        /// action plan.
        /// </summary>
        protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
            => DbSet.WhereCanInsert(Data_Insert);

        /// <summary>
        /// Trims the role, then swaps each space for an underscore, so " Lead Counsel " becomes
        /// "Lead_Counsel"; a null role throws because Trim is called on it.
        /// </summary>
        protected static string ParticipantType_SafeName(string Final_Role)
            => Final_Role.Trim().Replace(" ", "_", StringComparison.InvariantCultureIgnoreCase);

        protected static string ParticipantType_SafeNameOrDefault(string Final_Role)
        {
            string ParticipantType = ParticipantType_SafeName(Final_Role);
            // A role that is blank after cleaning, such as "   ", which trims to "", falls back to
            // MatterRoles.Unspecified.
            if (ParticipantType.IsBlank())
                ParticipantType = MatterRoles.Unspecified;
            return ParticipantType;
        }
    }
}
