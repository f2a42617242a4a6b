/*
 * Holds the five user column models of a user CSV for data binding. GetColumns yields them to the
 * base class, and ToConfiguration turns each into a header reference inside a new
 * UserCsvConfiguration.
 */
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.Worldox.Agents;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    [NotifyPropertyChanged]
    public class UserCsvDataModel : CsvDataModel
    {
        [Child]
        public CodeColumnDataModel UserCode { get; }

        [Child]
        public ColumnDataModel UserName { get; }

        [Child]
        public ColumnDataModel LoginName { get; }

        [Child]
        public ColumnDataModel Email { get; }

        [Child]
        public ColumnDataModel Active { get; }

        /// <summary>
        /// Yields the columns in a fixed order, UserCode first and Active last; a new column
        /// property must be added here too.
        /// </summary>
        protected override IEnumerable<ColumnDataModel> GetColumns()
        {
            yield return UserCode;
            yield return UserName;
            yield return LoginName;
            yield return Email;
            yield return Active;
        }

        /// <summary>
        /// Each column maps to the configuration property of the same role, for example LoginName
        /// to LoginNameColumn.
        /// </summary>
        public UserCsvConfiguration ToConfiguration()
        {
            return new()
            {
                UserCodeColumn = UserCode.ToHeaderReference(),
                UserNameColumn = UserName.ToHeaderReference(),
                LoginNameColumn = LoginName.ToHeaderReference(),
                EmailColumn = Email.ToHeaderReference(),
                ActiveColumn = Active.ToHeaderReference()
            };
        }
    }
}
