/*
 * Declares thirty-six private boolean fields on the partial MigrationDataModel class, so only
 * members of that class, in any of its partial declarations, can read or set them.
 */
namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// Like every field here, Flag01 starts as false on each new instance until a member
        /// assigns it, so any read before assignment sees false.
        /// </summary>
        private bool Flag01;
        private bool Flag02;
        private bool Flag03;
        private bool Flag04;
        private bool Flag05;
        private bool Flag06;
        private bool Flag07;
        private bool Flag08;
        private bool Flag09;
        private bool Flag10;
        private bool Flag11;
        private bool Flag12;
        private bool Flag13;
        private bool Flag14;
        private bool Flag15;
        private bool Flag16;
        private bool Flag17;
        private bool Flag18;
        private bool Flag19;
        private bool Flag20;
        private bool Flag21;
        private bool Flag22;
        private bool Flag23;
        private bool Flag24;
        private bool Flag25;
        private bool Flag26;
        private bool Flag27;
        private bool Flag28;
        private bool Flag29;
        private bool Flag30;
        private bool Flag31;
        private bool Flag32;
        private bool Flag33;
        private bool Flag34;
        private bool Flag35;
        private bool Flag36;
    }
}
