/*
 * Loads the links between user categories and participating users from a legacy database.
 * ListAsync hands the link query and Parser to LegacyParser.ListAsync. Parser keys each record by
 * the pair of category id and user id, and also stores both halves as separate properties.
 */
using System.Collections.Generic;
using System.Threading;
using DatabaseConnectionType = UniversalMigrator.Storage.DatabaseConnectionType;
using LegacyParser = UniversalMigrator.Storage.Legacy.LegacyParser;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
    internal record UserCategoryParticipatingUser : LegacyRecord<(string, string)>
    {
        public required string ReferenceCode { get; init; }

        public required string CategoryId { get; init; }

        public required string UserId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
        }

        private static UserCategoryParticipatingUser Parser(DataReaderParserContext Context)
        {
            (string, string) valueTuple = (Context.TryParseString(Strings.UserCategoryIdColumn(), true), Context.TryParseString(Strings.ParticipatingUserIdColumn(), true));
            (string categoryId, string userId) = valueTuple;
            return new UserCategoryParticipatingUser
            {
                Id = valueTuple,
                CategoryId = categoryId,
                UserId = userId,
                ReferenceCode = Context.TryParseString(Strings.ParticipatingReferenceCodeColumn(), true)
            };
        }

        public static IAsyncEnumerable<UserCategoryParticipatingUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
        {
            string commandText = Strings.UserCategoryParticipatingUserListQuery();
            return LegacyParser.ListAsync<UserCategoryParticipatingUser>(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
