/*
 * Holds a matter, card and role id taken from one hyphen-separated string, and shows the role and
 * card in its debugger display.
 */
using System.Linq;

namespace UniversalMigrator.Extract.Leap.Agents
{
    internal record CardListJson :
        DisplayRecord
    {
        public string MatterId { get; init; } = string.Empty;

        public string CardId { get; init; } = string.Empty;

        public string RoleId { get; init; } = string.Empty;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(RoleId)
                .Data.Add(CardId);

        public static CardListJson Parse(string Input)
        {
            // The pieces are read positionally: Skip(0), Skip(1) and Skip(2) begin at the first,
            // second and third piece. Skip does not throw when the array is shorter, unlike
            // indexing.
            var ret = Input.Split('-');

            return new()
            {
                MatterId = ret.Skip(0).Coalesce(),
                CardId = ret.Skip(1).Coalesce(),
                RoleId = ret.Skip(2).Coalesce()
            };
        }
    }
}
