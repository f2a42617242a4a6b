/*
 * Builds the body line of a simulated email by testing its subject against an ordered list of
 * keywords. The match picks a family of five candidate sentences, each joining the topic and the
 * file name with fixed text pieces, and the supplied Dice picks one of them. The subject only
 * chooses the family; about and file are inserted into every candidate. A subject that matches no
 * test falls through to the general family.
 */
using System;
using UniversalMigrator.Extract.Simulation;
using UniversalMigrator.Extract.Simulation.Data;
namespace UniversalMigrator.Extract.Simulation.AI;

internal static class EmailLetter
{
    /// <summary>
    /// Builds the whole candidate array for this subject first, then returns whatever dice.Pick
    /// yields from that family's five entries.
    /// </summary>
    public static string Choose(Dice dice, string subject, string file, string about) =>
        dice.Pick(Lines(subject, file, about));

    /// <summary>
    /// The tests run from top to bottom and the first match wins, so a subject that meets two tests
    /// gets the earlier family, and reordering these lines changes the output. A test that joins
    /// Has with Starts accepts its keyword anywhere in the subject, while a Starts-only test needs
    /// it at the very beginning. A null subject throws from StartsWith on the first test.
    /// </summary>
    static string[] Lines(string subject, string file, string about) =>
        Starts(subject, d.jw.avn()) ? Pay(about, file) :
        Starts(subject, d.jw.avo()) ? Remind(about, file) :
        Starts(subject, d.jw.avp()) ? Resume(about, file) :
        Starts(subject, d.jw.avq()) ? Consult(about, file) :
        Has(subject, d.jw.avr()) || Starts(subject, d.jw.avs()) ? Demand(about, file) :
        Has(subject, d.jw.avt()) || Has(subject, d.jw.avu()) || Starts(subject, d.jw.avv()) ? Discovery(about, file) :
        Starts(subject, d.jw.avw()) || Starts(subject, d.jw.avx()) ? Review(about, file) :
        Starts(subject, d.jw.avy()) ? Approval(about, file) :
        Starts(subject, d.jw.avz()) ? Changes(about, file) :
        Has(subject, d.jw.awa()) ? Certificate(about, file) :
        Has(subject, d.jw.awb()) || Starts(subject, d.jw.awc()) ? Notice(about, file) :
        Starts(subject, d.jw.awd()) || Starts(subject, d.jw.awe()) ? Service(about, file) :
        Starts(subject, d.jw.awf()) ? Receipt(about, file) :
        General(about, file);

    /// <summary>
    /// The comparison is ordinal and ignores case, so "Re" and "RE" match alike and no culture
    /// rules apply.
    /// </summary>
    static bool Starts(string subject, string word) =>
        subject.StartsWith(word, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Matches the keyword as a substring anywhere in the subject, with the same ordinal,
    /// case-insensitive rule as Starts.
    /// </summary>
    static bool Has(string subject, string word) =>
        subject.Contains(word, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Every family returns exactly five entries. Here each entry puts about before file and ends
    /// with the same shared closing piece.
    /// </summary>
    static string[] Pay(string about, string file) =>
    [
        $"{d.jw.awg()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        $"{d.jw.awi()}{about}{d.jw.awj()}{file}{d.jw.aqc()}",
        about + d.jw.awk() + file + d.jw.aqc(),
        $"{d.jw.awl()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
        about + d.jw.awn() + file + d.jw.aqc(),
    ];

    /// <summary>
    /// The fourth entry reverses the order, putting file first, and ends with about instead of the
    /// shared closing piece.
    /// </summary>
    static string[] Remind(string about, string file) =>
    [
        $"{d.jw.awo()}{about}{d.jw.awp()}{file}{d.jw.aqc()}",
        $"{d.jw.awq()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.awr() + file + d.jw.aqc(),
        d.jw.aws() + file + d.jw.awt() + about,
        about + d.jw.awu() + file + d.jw.aqc(),
    ];

    static string[] Resume(string about, string file) =>
    [
        $"{d.jw.awv()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.aww() + file + d.jw.aqc(),
        $"{d.jw.awx()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
        about + d.jw.awy() + file + d.jw.aqc(),
        $"{d.jw.awz()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
    ];

    static string[] Consult(string about, string file) =>
    [
        $"{d.jw.axa()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.axb() + file + d.jw.aqc(),
        $"{d.jw.axc()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
        about + d.jw.axd() + file + d.jw.aqc(),
        $"{d.jw.axe()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
    ];

    /// <summary>
    /// Reached by subjects that contain its keyword anywhere or that start with the second one. Its
    /// entries mix interpolation and concatenation but all follow the about-then-file shape.
    /// </summary>
    static string[] Demand(string about, string file) =>
    [
        $"{d.jw.axf()}{about}{d.jw.axg()}{file}{d.jw.aqc()}",
        about + d.jw.axh() + file + d.jw.aqc(),
        $"{d.jw.axi()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.axj() + file + d.jw.aqc(),
        $"{d.jw.axk()}{about}{d.jw.axl()}{file}{d.jw.aqc()}",
    ];

    static string[] Discovery(string about, string file) =>
    [
        $"{d.jw.axm()}{about}{d.jw.axg()}{file}{d.jw.aqc()}",
        about + d.jw.axn() + file + d.jw.aqc(),
        $"{d.jw.axo()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.axp() + file + d.jw.aqc(),
        $"{d.jw.axq()}{about}{d.jw.awp()}{file}{d.jw.aqc()}",
    ];

    static string[] Review(string about, string file) =>
    [
        $"{d.jw.axr()}{about}{d.jw.awj()}{file}{d.jw.aqc()}",
        about + d.jw.axs() + file + d.jw.aqc(),
        $"{d.jw.axt()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.axu() + file + d.jw.aqc(),
        $"{d.jw.axv()}{about}{d.jw.axw()}{file}{d.jw.aqc()}",
    ];

    static string[] Approval(string about, string file) =>
    [
        $"{d.jw.axx()}{about}{d.jw.axy()}{file}{d.jw.aqc()}",
        about + d.jw.axz() + file + d.jw.aqc(),
        $"{d.jw.aya()}{about}{d.jw.ayb()}{file}{d.jw.aqc()}",
        about + d.jw.ayc() + file + d.jw.aqc(),
        $"{d.jw.ayd()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
    ];

    static string[] Changes(string about, string file) =>
    [
        $"{d.jw.aye()}{about}{d.jw.ayf()}{file}{d.jw.aqc()}",
        about + d.jw.ayg() + file + d.jw.aqc(),
        $"{d.jw.ayh()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
        about + d.jw.ayi() + file + d.jw.aqc(),
        $"{d.jw.ayj()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
    ];

    static string[] Certificate(string about, string file) =>
    [
        $"{d.jw.ayk()}{about}{d.jw.ayl()}{file}{d.jw.aqc()}",
        about + d.jw.aym() + file + d.jw.aqc(),
        $"{d.jw.ayn()}{about}{d.jw.ayo()}{file}{d.jw.aqc()}",
        about + d.jw.ayp() + file + d.jw.aqc(),
        $"{d.jw.ayq()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
    ];

    static string[] Notice(string about, string file) =>
    [
        $"{d.jw.ayr()}{about}{d.jw.awp()}{file}{d.jw.aqc()}",
        about + d.jw.ays() + file + d.jw.aqc(),
        $"{d.jw.ayt()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.ayu() + file + d.jw.aqc(),
        $"{d.jw.ayv()}{about}{d.jw.axg()}{file}{d.jw.aqc()}",
    ];

    static string[] Service(string about, string file) =>
    [
        $"{d.jw.ayw()}{about}{d.jw.axg()}{file}{d.jw.aqc()}",
        about + d.jw.ayx() + file + d.jw.aqc(),
        $"{d.jw.ayy()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.ayz() + file + d.jw.aqc(),
        $"{d.jw.aza()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
    ];

    static string[] Receipt(string about, string file) =>
    [
        $"{d.jw.azb()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
        about + d.jw.azc() + file + d.jw.aqc(),
        $"{d.jw.azd()}{about}{d.jw.aze()}{file}{d.jw.aqc()}",
        about + d.jw.azf() + file + d.jw.aqc(),
        $"{d.jw.azg()}{about}{d.jw.awm()}{file}{d.jw.aqc()}",
    ];

    /// <summary>
    /// This fallback is used when no earlier test matches. Its third entry closes with a different
    /// piece from the others, and its fourth puts file first and ends with about, as in Remind.
    /// </summary>
    static string[] General(string about, string file) =>
    [
        about + d.jw.azh() + file + d.jw.aqc(),
        $"{d.jw.azi()}{about}{d.jw.azj()}{file}{d.jw.aqc()}",
        about + d.jw.azk() + file + d.jw.azl(),
        d.jw.azm() + file + d.jw.awt() + about,
        $"{d.jw.azn()}{about}{d.jw.awh()}{file}{d.jw.aqc()}",
    ];
}
