/*
 * Defines one ribbon command class per character style; the classes differ only in the style-name
 * literal they apply and the text in their CommandInfo attribute. Every constructor hands its
 * TemplateRibbon and ITemplateChecker straight to RibbonCommandBase and adds no state. Every
 * Execute first calls the base check CheckIfTemplateIseEdice. When the check returns true, Execute
 * passes a fixed literal to TemplateRibbon.SetCharacterStyle and returns that same TemplateRibbon;
 * otherwise it returns null without calling SetCharacterStyle. In every class the literal in
 * Execute equals the third CommandInfo argument, so a rename has to touch both places.
 */
using Microsoft.Office.Interop.Word;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle
{
    /// <summary>
    /// The first CommandInfo argument is the same string on every class in this file, and the third
    /// is exactly the literal this class passes to SetCharacterStyle; change the two together when
    /// a style is renamed.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl textový orientátor, cizí jazyk",
        "textovy_orientator_cizi_jazyk")]
    public sealed class SetCharacterStyleTextovyOrientatorCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        /// <summary>
        /// Stores nothing itself; both dependencies go to RibbonCommandBase, which supplies the
        /// TemplateRibbon property and the CheckIfTemplateIseEdice check that Execute relies on.
        /// </summary>
        public SetCharacterStyleTextovyOrientatorCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        /// <summary>
        /// A non-null result is the TemplateRibbon object held by the base class, and null is the
        /// only signal that the template check failed, so a caller has to test for null before
        /// using the result.
        /// </summary>
        public TemplateRibbon Execute()
        {
            // The check runs before any styling, so for example a false result here skips the
            // SetCharacterStyle call entirely and falls through to the final return null.
            if (base.CheckIfTemplateIseEdice())
            {
                // The literal is passed verbatim; any change to its spelling, underscores or case
                // changes the style name SetCharacterStyle receives.
                this.TemplateRibbon.SetCharacterStyle("textovy_orientator_cizi_jazyk");

                return this.TemplateRibbon;
            }

            // Reached only when CheckIfTemplateIseEdice returned false.
            return null;
        }
    }

    /// <summary>
    /// Same shape as the class above; its literal extends 'textovy_orientator_cizi_jazyk' with the
    /// suffix '_horni_index', a naming pattern several later classes follow.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl textový orientátor, cizí jazyk, horní index",
        "textovy_orientator_cizi_jazyk_horni_index")]
    public sealed class SetCharacterStyleTextovyOrientatorCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTextovyOrientatorCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                // Only the suffixed name is applied; the unsuffixed style from the class above is
                // not set as well, because each Execute makes exactly one SetCharacterStyle call.
                this.TemplateRibbon.SetCharacterStyle("textovy_orientator_cizi_jazyk_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'textovy_orientator_horni_index', the suffixed form without the 'cizi_jazyk' part;
    /// the three textovy_orientator classes differ only in this literal and their attribute text.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl textový orientátor, horní index",
        "textovy_orientator_horni_index")]
    public sealed class SetCharacterStyleTextovyOrientatorHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTextovyOrientatorHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("textovy_orientator_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// The class name and the literal differ in case, 'Torzo' against 'torzo'; only the lowercase
    /// literal reaches SetCharacterStyle, so renaming the class would not change the applied style.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl torzovité slovo",
        "torzo")]
    public sealed class SetCharacterStyleTorzo : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTorzo(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("torzo");

                return this.TemplateRibbon;
            }

            // Returning null here rather than the ribbon is how a caller tells a skipped command
            // from one that ran.
            return null;
        }
    }

    /// <summary>
    /// First of a run of consecutive classes whose literals all begin with 'transliterace'; each
    /// applies exactly one of those names and none shares code with the others beyond
    /// RibbonCommandBase.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace",
        "transliterace")]
    public sealed class SetCharacterStyleTransliterace : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliterace(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                // A single call applies the style; no range or selection is passed, so which text
                // it affects is decided inside SetCharacterStyle.
                this.TemplateRibbon.SetCharacterStyle("transliterace");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'transliterace_cizi_jazyk'; like every class before the one for 'ruznocteni_autor',
    /// its attribute takes three arguments and no fourth.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace (cizí jazyk)",
        "transliterace_cizi_jazyk")]
    public sealed class SetCharacterStyleTransliteraceCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliteraceCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("transliterace_cizi_jazyk");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'transliterace_cizi_jazyk_horni_index'; the later class
    /// SetCharacterStyleCiziJazykTransliterace passes this identical literal, so both commands hand
    /// the same style name to SetCharacterStyle.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace (cizí jazyk), horní index",
        "transliterace_cizi_jazyk_horni_index")]
    public sealed class SetCharacterStyleTransliteraceCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliteraceCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                // Editing this literal alone would leave the other class that passes it unchanged,
                // and the two commands would then apply different styles.
                this.TemplateRibbon.SetCharacterStyle("transliterace_cizi_jazyk_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'transliterace_horni_index'; the '_horni_index' suffix is only part of the name
    /// string, and this code applies no separate superscript formatting of its own.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace, horní index",
        "transliterace_horni_index")]
    public sealed class SetCharacterStyleTransliteraceHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliteraceHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("transliterace_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'transliterace_preskrtnute'; the literal uses plain ASCII letters while the second
    /// attribute argument carries diacritics, and only the literal is sent to SetCharacterStyle.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace, přeškrtnuté",
        "transliterace_preskrtnute")]
    public sealed class SetCharacterStyleTransliteracePreskrtnute : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliteracePreskrtnute(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("transliterace_preskrtnute");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'transliterace_rozepsani_zkratky'; the class holds no state of its own, so repeated
    /// Execute calls can differ only through the base check or the ribbon.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace, rozepsání zkratky",
        "transliterace_rozepsani_zkratky")]
    public sealed class SetCharacterStyleTransliteraceRozepsaniZkratky : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliteraceRozepsaniZkratky(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("transliterace_rozepsani_zkratky");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'transliterace_zkratka'; the next class appends '_horni_index' to this same name.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace (zkratka)",
        "transliterace_zkratka")]
    public sealed class SetCharacterStyleTransliteraceZkratka : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliteraceZkratka(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("transliterace_zkratka");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'transliterace_zkratka_horni_index', the last of the consecutive transliterace
    /// classes.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace (zkratka), horní index",
        "transliterace_zkratka_horni_index")]
    public sealed class SetCharacterStyleTransliteraceZkratkaHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleTransliteraceZkratkaHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("transliterace_zkratka_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Starts a group of four classes for 'zive_zahlavi': the plain name, then the '_cizi_jazyk',
    /// '_cizi_jazyk_horni_index' and '_horni_index' variants.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl živé záhlaví",
        "zive_zahlavi")]
    public sealed class SetCharacterStyleZiveZahlavi : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleZiveZahlavi(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            // CheckIfTemplateIseEdice is called again on each invocation; nothing in this class
            // remembers an earlier result.
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("zive_zahlavi");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'zive_zahlavi_cizi_jazyk'; apart from this literal and its attribute text the class
    /// is identical to the plain 'zive_zahlavi' command.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl živé záhlaví, cizí jazyk",
        "zive_zahlavi_cizi_jazyk")]
    public sealed class SetCharacterStyleZiveZahlaviCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleZiveZahlaviCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("zive_zahlavi_cizi_jazyk");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'zive_zahlavi_cizi_jazyk_horni_index', the longest name in the zive_zahlavi group.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl živé záhlaví, cizí jazyk, horní index",
        "zive_zahlavi_cizi_jazyk_horni_index")]
    public sealed class SetCharacterStyleZiveZahlaviCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleZiveZahlaviCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("zive_zahlavi_cizi_jazyk_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'zive_zahlavi_horni_index', closing the zive_zahlavi group.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl živé záhlaví, horní index",
        "zive_zahlavi_horni_index")]
    public sealed class SetCharacterStyleZiveZahlaviHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleZiveZahlaviHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("zive_zahlavi_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'bible_zkratka_knihy'; the class name ZkratkaBiblickeKnihy does not follow the
    /// literal's word order, and only the literal reaches SetCharacterStyle.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl zkratka biblické knihy",
        "bible_zkratka_knihy")]
    public sealed class SetCharacterStyleZkratkaBiblickeKnihy : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleZkratkaBiblickeKnihy(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("bible_zkratka_knihy");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// From here on most attributes take a fourth string argument with a longer description;
    /// Execute ignores it and still uses only the style literal.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl autor různočtení",
        "ruznocteni_autor", "Obsahuje jméno editora, který je původcem různočtení editovaného textu.")]
    public sealed class SetCharacterStyleAutorRuznocteni : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleAutorRuznocteni(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                // The literal 'ruznocteni_autor' reverses the word order of the class name
                // AutorRuznocteni.
                this.TemplateRibbon.SetCharacterStyle("ruznocteni_autor");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'bible_cislo_kapitoly'; the class name shortens the middle word, while the literal
    /// keeps the 'bible_' prefix it shares with two other classes in this file.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl číslo bibl. kapitoly",
        "bible_cislo_kapitoly", "Obsahuje číslo biblické kapitoly (nemusí se týkat výhradně textu bible).")]
    public sealed class SetCharacterStyleCisloBiblKapitoly : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCisloBiblKapitoly(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("bible_cislo_kapitoly");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'bible_cislo_verse', a different name from the 'cislo_verse' of the next class;
    /// editing either literal must not drop or add the prefix by mistake.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl číslo bibl. verše",
        "bible_cislo_verse", "Obsahuje číslo biblického verše (nemusí se týkat výhradně textu bible).")]
    public sealed class SetCharacterStyleCisloBiblVerse : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCisloBiblVerse(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("bible_cislo_verse");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'cislo_verse', without the 'bible_' prefix.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl číslo verše (poezie)",
        "cislo_verse", "Obsahuje pořadové číslo verše veršované skladby.")]
    public sealed class SetCharacterStyleCisloVerse : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCisloVerse(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("cislo_verse");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'cizi_jazyk'; several other literals extend this name with a suffix, but each class
    /// still sets only its own full name.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl cizí jazyk",
        "cizi_jazyk", "Obsahuje text pramene, který je psán jiným jazykem než češtinou.")]
    public sealed class SetCharacterStyleCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("cizi_jazyk");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// The class name ends in DefektniSlovo while the literal is 'cizi_jazyk_torzo'; the literal,
    /// which matches the third attribute argument, is what defines the command's effect.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl cizí jazyk, torzovité slovo",
        "cizi_jazyk_torzo", "Obsahuje rekonstruovanou část textu, který je psán jiným jazykem než češtinou; obsahuje doplnění(písmen) v rámci jednoho slova(nikoli více slov), a to na základě písemné paralely nebo přesvědčení editora; zbylá část slova je zapsána obvyklým stylem, tj.pro cizí jazyk.")]
    public sealed class SetCharacterStyleCiziJazykDefektniSlovo : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCiziJazykDefektniSlovo(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("cizi_jazyk_torzo");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'cizi_jazyk_doplneny_text'; the plain 'doplneny_text' style has its own class
    /// further down.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl cizí jazyk, doplněný text",
        "cizi_jazyk_doplneny_text", "Obsahuje cizí slovo nebo více cizojazyčných slov, která v textu nejsou a editor je tam mohl doplnit, případně trojtečku, pokud doplnění nebylo možné.")]
    public sealed class SetCharacterStyleCiziJazykDoplnenyText : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCiziJazykDoplnenyText(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("cizi_jazyk_doplneny_text");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'cizi_jazyk_horni_index'; its fourth attribute argument is description text only.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl cizí jazyk, horní index",
        "cizi_jazyk_horni_index", "Obsahuje cizojazyčný text v horním indexu (obvykle zkratku).")]
    public sealed class SetCharacterStyleCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("cizi_jazyk_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Its second attribute argument is identical to the one on
    /// SetCharacterStyleTransliteraceCiziJazykHorniIndex; of the two, only this class adds a
    /// fourth, descriptive argument.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl transliterace (cizí jazyk), horní index",
        "transliterace_cizi_jazyk_horni_index", "Obsahuje transliterovanou podobu textu, který je psán jiným jazykem než češtinou; používá se v případech, kdy je potřeba zachytit jak transliterovanou, tak transkribovanou podobu originálu; o zveřejnění transliterace rozhoduje údaj uvedený v metadatech k elektronické edici.")]
    public sealed class SetCharacterStyleCiziJazykTransliterace : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleCiziJazykTransliterace(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("transliterace_cizi_jazyk_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'delimitator_hesel'; Execute does not inspect the document or selection itself, and
    /// the only condition it tests is the base template check.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl delimitátor hesel",
        "delimitator_hesel", "Obsahuje výrazný oddělovač heslových odstavců u veršovaných slovníků; používá se v případech, kde součástí přepisu není jiný obvyklý delimitátor(např. interpunkce), a slouží pouze pro potřeby textové banky.")]
    public sealed class SetCharacterStyleDelimitatorHesel : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleDelimitatorHesel(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("delimitator_hesel");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'doplneny_text', the counterpart of 'cizi_jazyk_doplneny_text' without the
    /// 'cizi_jazyk_' prefix.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl doplněný text",
        "doplneny_text", "Obsahuje slovo nebo více slov, která v textu nejsou a editor je tam mohl doplnit, případně trojtečku, pokud doplnění nebylo možné.")]
    public sealed class SetCharacterStyleDoplnenyText : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleDoplnenyText(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("doplneny_text");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'druhy_preklad'; the command has no options, so every successful call sends this one
    /// name.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl druhý překlad",
        "druhy_preklad", "Obsahuje text dalšího překladu v Novém zákoně glosovaném klementinském.")]
    public sealed class SetCharacterStyleDruhyPreklad : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleDruhyPreklad(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("druhy_preklad");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'foliace'; as in every class here, the ribbon comes back only after
    /// SetCharacterStyle has returned.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl foliace",
        "foliace", "Obsahuje folio, paginu (inkunábule, starého tisku nebo novodobé tištěné edice).")]
    public sealed class SetCharacterStyleFoliace : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleFoliace(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("foliace");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'horni_index', the bare suffix many other names end with; here it is a complete
    /// style name of its own, not a modifier added to another style.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl ediční poznámka, horní index",
        "horni_index", "Obsahuje text v horním indexu, používá se pouze v edičním komentáři.")]
    public sealed class SetCharacterStyleHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'hyperlemma'; the description attribute does not change how Execute behaves.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl hyperlemma",
        "hyperlemma", "Obsahuje lemmatizovaný tvar předcházejícího slova z textu pramene ve stanovené podobě (např.pro staročeské texty jde o podobu k roku 1300).")]
    public sealed class SetCharacterStyleHyperlemma : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleHyperlemma(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("hyperlemma");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Unlike the other literals, 'Hypertextový odkaz' contains a space, an upper-case letter and
    /// an accented letter; it is passed exactly as written, so each of those characters is part of
    /// the name SetCharacterStyle receives.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl ediční poznámka, hypertextový odkaz",
        "Hypertextový odkaz", "Obsahuje text a interně webovou adresu; používají se funkce Wordu pro vkládání hypertextového odkazu(Ctrl + K); používá se v edičním komentáři pro odkaz na zdroj na internetu.")]
    public sealed class SetCharacterStyleHypertextovyOdkaz : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleHypertextovyOdkaz(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("Hypertextový odkaz");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'identifikator'; Execute does not check for uniqueness or any other rule from the
    /// description, and passes the name on unconditionally once the template check succeeds.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl identifikátor",
        "identifikator", "Obsahuje jedinečný identifikátor oddílu, je-li uveden na začátku nadpisu či podnadpisu, nebo odstavce; identifikátor musí být jedinečný v rámci jednoho dokumentu; může sloužit k provázání identických částí paralelních textů, např. dvou rukopisů jedné památky.")]
    public sealed class SetCharacterStyleIdentifikator : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleIdentifikator(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("identifikator");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'iniciala'; the fourth attribute argument is the last one in this file, as the
    /// remaining classes take three arguments again.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl iniciála",
        "iniciala", "Obsahuje znak(y) zvýrazněné písařem mj. barvou nebo velikostí písma.")]
    public sealed class SetCharacterStyleIniciala : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleIniciala(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("iniciala");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'pripisek_interlinearni_mladsi', the stem shared by the literals of the three
    /// classes after it.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl interlineární přípisek mladší rukou",
        "pripisek_interlinearni_mladsi")]
    public class SetCharacterStyleInterlinearniMladsiRukou : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleInterlinearniMladsiRukou(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_mladsi");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'pripisek_interlinearni_mladsi_cizi_jazyk', adding the same '_cizi_jazyk' suffix
    /// used elsewhere in this file.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl interlineární přípisek mladší rukou, cizí jazyk",
        "pripisek_interlinearni_mladsi_cizi_jazyk")]
    public sealed class SetCharacterStyleInterlinearniMladsiRukouCiziJazyk : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleInterlinearniMladsiRukouCiziJazyk(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_mladsi_cizi_jazyk");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'pripisek_interlinearni_mladsi_cizi_jazyk_horni_index'; both suffixes are part of
    /// one literal, so a single SetCharacterStyle call covers them.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl interlineární přípisek mladší rukou, cizí jazyk, horní index",
        "pripisek_interlinearni_mladsi_cizi_jazyk_horni_index")]
    public sealed class SetCharacterStyleInterlinearniMladsiRukouCiziJazykHorniIndex : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleInterlinearniMladsiRukouCiziJazykHorniIndex(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_mladsi_cizi_jazyk_horni_index");

                return this.TemplateRibbon;
            }

            return null;
        }
    }

    /// <summary>
    /// Applies 'pripisek_interlinearni_mladsi_doplneny_text', the last style in this file; like
    /// every class here it returns null when the template check fails.
    /// </summary>
    [CommandInfo("Značkování - znakové styly", "Nastav znakový styl interlineární přípisek mladší rukou, doplněný text",
        "pripisek_interlinearni_mladsi_doplneny_text")]
    public sealed class SetCharacterStyleInterlinearniMladsiRukouDoplnenyText : RibbonCommandBase, ICommandBradavex
    {
        public SetCharacterStyleInterlinearniMladsiRukouDoplnenyText(TemplateRibbon templateRibbon, ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            if (base.CheckIfTemplateIseEdice())
            {
                this.TemplateRibbon.SetCharacterStyle("pripisek_interlinearni_mladsi_doplneny_text");

                return this.TemplateRibbon;
            }

            return null;
        }
    }
}
