namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// Numbered switches that a derived model shows under names of its own (e.g. one per custom
        /// picklist slot).
        /// </summary>
        public virtual bool OptionEnabled01 { get; set; }

        public virtual bool OptionEnabled02 { get; set; }

        public virtual bool OptionEnabled03 { get; set; }

        public virtual bool OptionEnabled04 { get; set; }

        public virtual bool OptionEnabled05 { get; set; }

        public virtual bool OptionEnabled06 { get; set; }

        public virtual bool OptionEnabled07 { get; set; }
    }
}
