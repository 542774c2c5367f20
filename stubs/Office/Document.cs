// Stand-in for Word (not Word itself): an in-memory document: its body, styles, comments, content
// controls, hyperlinks, custom XML parts, document properties, attached template, protection and
// window.
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public partial class Document
    {
        internal readonly Story Body;
        internal readonly List<WordComment> CommentList = new List<WordComment>();
        internal readonly List<ContentControl> ContentControlList = new List<ContentControl>();
        internal readonly List<Hyperlink> HyperlinkList = new List<Hyperlink>();
        internal bool SectionProtectedForForms;
        private string m_password;
        private Template m_attachedTemplate;

        internal Document(Application application, string fullName, string templateName)
        {
            Application = application;
            FullName = fullName;
            Styles = new Styles();
            Body = new Story(this, true);
            m_attachedTemplate = new Template(templateName ?? "Normal.dotm");
            ActiveWindow = new Window(this);
            SelectionObject = new Selection(Body);
            ((DocumentProperties)BuiltInDocumentProperties).Add("Author", false, MsoDocProperties.msoPropertyTypeString, application.UserName, null);
            Saved = true;
        }

        internal Selection SelectionObject { get; }

        public Application Application { get; }

        public string FullName { get; private set; }

        public string Name => System.IO.Path.GetFileName(FullName);

        public string Path => System.IO.Path.GetDirectoryName(FullName) ?? string.Empty;

        public bool Saved { get; internal set; }

        /// <summary>
        /// Writes nothing to disk and only marks the document saved, whereas Word writes the file.
        /// </summary>
        public void Save() => Saved = true;

        public Styles Styles { get; }

        public Window ActiveWindow { get; }

        public Range Content => new Range(Body, 0, Body.Length);

        public Range Range(object Start = null, object End = null) =>
            new Range(Body, Start is int s ? s : 0, End is int e ? e : Body.Length);

        public Paragraphs Paragraphs => Content.Paragraphs;

        public Sections Sections => Content.Sections;

        public Comments Comments => new WordComments(() => CommentList);

        public ContentControls ContentControls => new ContentControls(this, Body);

        public Hyperlinks Hyperlinks => Content.Hyperlinks;

        public CustomXMLParts CustomXMLParts { get; } = new CustomXMLParts();

        public object CustomDocumentProperties { get; } = new WordDocumentProperties();

        /// <summary>
        /// Office's built-in set holds many fixed properties, such as Title and Subject; here it
        /// holds only the Author that the constructor adds, so a lookup of any other name throws.
        /// </summary>
        public object BuiltInDocumentProperties { get; } = new WordDocumentProperties();

        public object get_AttachedTemplate() => m_attachedTemplate;

        public void set_AttachedTemplate(object prop) => m_attachedTemplate = prop as Template ?? new Template(prop?.ToString());

        public void CopyStylesFromTemplate(string Template)
        {
            Styles.CopyFrom(Template);
            Saved = false;
        }

        #region protection

        public WdProtectionType ProtectionType { get; private set; } = WdProtectionType.wdNoProtection;

        /// <summary>
        /// NoReset, UseIRM and EnforceStyleLock are ignored here; Word applies them.
        /// </summary>
        public void Protect(WdProtectionType Type, object NoReset = null, object Password = null, object UseIRM = null, object EnforceStyleLock = null)
        {
            if (ProtectionType != WdProtectionType.wdNoProtection)
                throw Story.Error(Story.E_NotAvailable, "This method or property is not available because the document is already protected.");
            ProtectionType = Type;
            m_password = Password as string ?? string.Empty;
        }

        public void Unprotect(object Password = null)
        {
            if (ProtectionType == WdProtectionType.wdNoProtection)
                throw Story.Error(Story.E_NotAvailable, "The Unprotect method or property is not available because this document is not protected.");
            if ((Password as string ?? string.Empty) != m_password)
                throw Story.Error(Story.E_NotAvailable, "The password is incorrect.");
            ProtectionType = WdProtectionType.wdNoProtection;
        }

        #endregion
    }

    public partial class Template
    {
        internal Template(string fullName)
        {
            Name = System.IO.Path.GetFileName(fullName ?? string.Empty);
        }

        public string Name { get; }
    }
}
