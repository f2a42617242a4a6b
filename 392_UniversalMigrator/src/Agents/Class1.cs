/*
 * Declares member-less records, each pairing a create or merge action with one packet type through
 * PacketEngineOption, plus an abstract Data_Operation flag with three concrete kinds.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    public record Create_Users : PacketEngineOption<UserPacket>;
    public record Create_PracticeAreas : PacketEngineOption<PracticeAreaPacket>;
    public record Create_Contacts : PacketEngineOption<ContactPacket>;
    public record Create_Matters : PacketEngineOption<MatterPacket>;
    public record Create_DocumentCategories : PacketEngineOption<DocumentCategoryPacket>;

    /// <summary>
    /// The Merge records cover the same five packet types as the Create records, one record per
    /// type.
    /// </summary>
    public record Merge_Users : PacketEngineOption<UserPacket>;
    public record Merge_PracticeAreas : PacketEngineOption<PracticeAreaPacket>;
    public record Merge_Contacts : PacketEngineOption<ContactPacket>;
    public record Merge_Matters : PacketEngineOption<MatterPacket>;
    public record Merge_DocumentCategories : PacketEngineOption<DocumentCategoryPacket>;

    /// <summary>
    /// Being abstract, Data_Operation itself cannot be instantiated, so only Delete, Insert or
    /// Update can be used.
    /// </summary>
    public abstract record Data_Operation : AgentOptionsFlag;

    public record Data_Delete : Data_Operation;
    public record Data_Insert : Data_Operation;
    public record Data_Update : Data_Operation;
}
