/*
 * Defines seven ribbon commands that each insert one kind of semantic comment through a shared
 * base class. Every class is sealed and carries a CommandInfo attribute with the same category,
 * its own display name, an empty tooltip and a tag. Each class passes its ribbon and template
 * checker unchanged to the InsertSemanticCommentCommand base constructor. Its Execute hands a
 * fixed string to the inherited InsertSemanticComment and returns the TemplateRibbon it yields, so
 * these classes hold no insertion logic of their own.
 */
using Microsoft.Office.Interop.Word;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments
{
    /// <summary>
    /// The tag value equals the string that this class's Execute passes, and every class here keeps
    /// the two identical, so a new command should set both to the same text.
    /// </summary>
    [CommandInfo(
    category: "Sémantické komentáře",
    name: "volný komentář",
    tooltip: "",
    tag: "ad-volne")]
    public sealed class InsertCommentAdVolneCommand : InsertSemanticCommentCommand, ICommandBradavex
    {
        /// <summary>
        /// Both dependencies go straight to the base constructor, and this class stores no state of
        /// its own.
        /// </summary>
        public InsertCommentAdVolneCommand(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            // Returns whatever TemplateRibbon the base method produces for this tag.
            return InsertSemanticComment("ad-volne");
        }
    }
    [CommandInfo(
    category: "Sémantické komentáře",
    name: "ad autor",
    tooltip: "",
    tag: "ad-author")]
    public sealed class InsertCommentAdAutorCommand : InsertSemanticCommentCommand, ICommandBradavex
    {
        public InsertCommentAdAutorCommand(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            // The argument is the tag, not the display name: the attribute shows "ad autor", but
            // "ad-author" is what gets passed.
            return InsertSemanticComment("ad-author");
        }
    }

    [CommandInfo(
    category: "Sémantické komentáře",
    name: "ad bible",
    tooltip: "",
    tag: "ad-bible")]
    public sealed class InsertCommentAdBibleCommand : InsertSemanticCommentCommand, ICommandBradavex
    {
        public InsertCommentAdBibleCommand(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            // Passes "ad-bible", the same text as both the attribute tag and the display name,
            // hyphen aside.
            return InsertSemanticComment("ad-bible");
        }
    }
    [CommandInfo(
    category: "Sémantické komentáře",
    name: "ad grafika",
    tooltip: "",
    tag: "ad-graphic")]
    public sealed class InsertCommentAdGrafikaCommand : InsertSemanticCommentCommand, ICommandBradavex
    {
        public InsertCommentAdGrafikaCommand(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            // The display name "ad grafika" and the passed tag "ad-graphic" differ, and only the
            // tag reaches the base method.
            return InsertSemanticComment("ad-graphic");
        }
    }
    [CommandInfo(
    category: "Sémantické komentáře",
    name: "ad styl",
    tooltip: "",
    tag: "ad-style")]
    public sealed class InsertCommentAdStylCommand : InsertSemanticCommentCommand, ICommandBradavex
    {
        public InsertCommentAdStylCommand(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            return InsertSemanticComment("ad-style");
        }
    }
    [CommandInfo(
    category: "Sémantické komentáře",
    name: "ad dilo",
    tooltip: "",
    tag: "ad-work")]
    public sealed class InsertCommentDiloCommand : InsertSemanticCommentCommand, ICommandBradavex
    {
        public InsertCommentDiloCommand(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            // Passes "ad-work", matching the attribute tag above rather than the display name "ad
            // dilo".
            return InsertSemanticComment("ad-work");
        }
    }

    [CommandInfo(
    category: "Sémantické komentáře",
    name: "excerpce",
    tooltip: "",
    tag: "excerption")]
    public sealed class InsertCommentExcerpceCommand : InsertSemanticCommentCommand, ICommandBradavex
    {
        public InsertCommentExcerpceCommand(TemplateRibbon templateRibbon, Template.ITemplateChecker templateChecker) : base(templateRibbon, templateChecker)
        {
        }

        public TemplateRibbon Execute()
        {
            // This is the only tag here without the "ad-" prefix, yet it goes through the same
            // inherited method as the others.
            return InsertSemanticComment("excerption");
        }
    }
}
