/*
 * Holds the bindable state of a validation run: Reset clears the tables and marks loading, then
 * Stop or SetResult ends loading, and SetResult groups the report's checks into tables of bars.
 */
using PostSharp.Patterns.Model;
using System.Collections.ObjectModel;

namespace UniversalMigrator.Utilities.DataValidation.Wpf.Models
{
    /// <summary>
    /// PostSharp raises property-change notifications for IsLoading so bound views refresh.
    /// </summary>
    [NotifyPropertyChanged]
    internal class DataValidationModel
    {
        public ObservableCollection<DataValidationTableModel> Tables { get; } = new ObservableCollection<DataValidationTableModel>();
        
        public bool IsLoading { get; set; }
        
        public void Reset()
        {
            Tables.Clear();
            IsLoading = true;
        }
        
        public void Stop()
        {
            IsLoading = false;
        }
        
        public void SetResult(DataValidationReport @Result)
        {
            Tables
                .Clear();
            DataValidationTableModel @curTable = null;
            
            foreach (DataValidationCheck @check in @Result.
                Checks)
            {
                // Only adjacent checks share a table entry, so check tables A, A, B, A yield three
                // entries with 2, 1 and 1 bars.
                if (@curTable == null || @curTable.Table != @check.Table)
                {
                    @curTable = new DataValidationTableModel(@check.Table);
                    Tables.Add(@curTable);
                }
                
                @curTable.Bars.Add(new DataValidationBarModel(@check));
            }
            
            IsLoading = false;
        }
    }
}
