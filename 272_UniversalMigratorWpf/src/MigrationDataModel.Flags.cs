/*
 * Gives the class private pass-through access to a set of yes/no flags and two optional dates,
 * each property reading and writing a lowercase field of the same name. No property checks,
 * converts or combines values, so a value written through a property is the value later read back.
 * These properties neither call one another nor depend on an order of calls.
 */
using System;

namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// The setter stores the incoming value and does nothing else, so no event or other member
        /// is told when a flag changes. Every bool property that follows in this class works the
        /// same way.
        /// </summary>
        private bool Flag012
        {
            get => flag012; set => flag012 = value;
        }

        private bool Flag022
        {
            get => flag022; set => flag022 = value;
        }

        private bool Flag032
        {
            get => flag032; set => flag032 = value;
        }

        private bool Flag042
        {
            get => flag042; set => flag042 = value;
        }

        private bool Flag052
        {
            get => flag052; set => flag052 = value;
        }

        private bool Flag062
        {
            get => flag062; set => flag062 = value;
        }

        private bool Flag072
        {
            get => flag072; set => flag072 = value;
        }

        private bool Flag082
        {
            get => flag082; set => flag082 = value;
        }

        private bool Flag092
        {
            get => flag092; set => flag092 = value;
        }

        private bool Flag102
        {
            get => flag102; set => flag102 = value;
        }

        private bool Flag112
        {
            get => flag112; set => flag112 = value;
        }

        private bool Flag122
        {
            get => flag122; set => flag122 = value;
        }

        private bool Flag132
        {
            get => flag132; set => flag132 = value;
        }

        private bool Flag142
        {
            get => flag142; set => flag142 = value;
        }

        private bool Flag152
        {
            get => flag152; set => flag152 = value;
        }

        private bool Flag162
        {
            get => flag162; set => flag162 = value;
        }

        private bool Flag172
        {
            get => flag172; set => flag172 = value;
        }

        private bool Flag182
        {
            get => flag182; set => flag182 = value;
        }

        private bool Flag192
        {
            get => flag192; set => flag192 = value;
        }

        private bool Flag202
        {
            get => flag202; set => flag202 = value;
        }

        private bool Flag212
        {
            get => flag212; set => flag212 = value;
        }

        private bool Flag222
        {
            get => flag222; set => flag222 = value;
        }

        private bool Flag232
        {
            get => flag232; set => flag232 = value;
        }

        private bool Flag242
        {
            get => flag242; set => flag242 = value;
        }

        private bool Flag252
        {
            get => flag252; set => flag252 = value;
        }

        private bool Flag262
        {
            get => flag262; set => flag262 = value;
        }

        private bool Flag272
        {
            get => flag272; set => flag272 = value;
        }

        private bool Flag282
        {
            get => flag282; set => flag282 = value;
        }

        private bool Flag292
        {
            get => flag292; set => flag292 = value;
        }

        private bool Flag302
        {
            get => flag302; set => flag302 = value;
        }

        private bool Flag312
        {
            get => flag312; set => flag312 = value;
        }

        /// <summary>
        /// Nullable, so null is a valid stored state meaning no date is set; the setter passes null
        /// through rather than replacing it with a default date.
        /// </summary>
        private DateTime? Date01
        {
            get => date01; set => date01 = value;
        }

        /// <summary>
        /// Stored with no comparison to Date01, so nothing here keeps the two dates in any order.
        /// </summary>
        private DateTime? Date02
        {
            get => date02; set => date02 = value;
        }

        /// <summary>
        /// The bool pass-through pattern resumes here, with the same lack of checks or
        /// notifications as the flags above.
        /// </summary>
        private bool Flag332
        {
            get => flag332; set => flag332 = value;
        }

        private bool Flag342
        {
            get => flag342; set => flag342 = value;
        }

        private bool Flag352
        {
            get => flag352; set => flag352 = value;
        }
    }
}
