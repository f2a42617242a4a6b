/*
 * Models one link between a legacy user and a user category, read from the legacy user-list table.
 * ListAsync selects every row without filtering by version or deletion, and Parser fills only the
 * key, the two sides of the link and the version.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal record UserCategoryParticipatingUser : LegacyRecord<long>
    {
        #region Properties

        public required long? UserId { get; init; }

        public required long? UserCategoryId { get; init; }

        public required long? VersionId { get; init; }

        #endregion

        #region DebuggerDisplay

        /// <summary>
        /// Appends UserId and UserCategoryId as labelled postfix expressions after the base
        /// display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Postfix.AddExpression(UserId, "UserId")
                .Postfix.AddExpression(UserCategoryId, "UserCategoryId");
        }

        #endregion

        #region Static Access

        /// <summary>
        /// The category key uses the explicit column usercategory_id. The user key uses User_Id's
        /// default column user_id.
        /// </summary>
        private static UserCategoryParticipatingUser Parser(DataReaderParserContext Context)
        {
            return new UserCategoryParticipatingUser
            {
                Id = Context.Id(),
                UserCategoryId = Context.TryParseLong("usercategory_id"),
                UserId = Context.User_Id(),
                VersionId = Context.VersionId()
            };
        }

        public static IAsyncEnumerable<UserCategoryParticipatingUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT * FROM legacy.user_category_userlist", Token);
        }

        #endregion
    }
}
