/*
 * A WPF user control for defining a user-defined semantic comment type, in one of two modes chosen
 * by the constructor. In new mode, editing the name derives an abbreviation, and both are checked
 * against existing ones. In edit mode, the fields start from given values and a save replaces the
 * stored entry with the same Id. Two warning labels carry the name and abbreviation checks, and in
 * new mode those checks enable the create button only while neither warning is visible. Both modes
 * pass the finished type to the injected manager with the Word document, then close the hosting
 * DialogWindow<RemoveResult>.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Interaction logic for SemanticCommentDefinitionUc.xaml
    /// </summary>
    public partial class SemanticCommentDefinitionUc
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public const string UcName = "Vytvořit nový typ sémantického komentáře";

        /// <summary>
        /// Set when the abbreviation box first gets keyboard focus in new mode, even if nothing is
        /// typed. From then on, name edits no longer overwrite the abbreviation, and the box's own
        /// TextChanged handler is attached.
        /// </summary>
        private bool m_abbrUserEdited;
        /// <summary>
        /// Stays empty in new mode, where a fresh Guid is used instead. In edit mode it holds the
        /// Id of the type being edited, so the save keeps that Id.
        /// </summary>
        private string m_editCommentId = string.Empty;

        private readonly Microsoft.Office.Interop.Word.Document m_document;
        private readonly IUserDefinedSemanticCommentManager m_userDefinedSemanticCommentManager;

        public SemanticCommentDefinitionUc(Microsoft.Office.Interop.Word.Document document, IUserDefinedSemanticCommentManager userDefinedSemanticCommentManager)
        {
            m_userDefinedSemanticCommentManager = userDefinedSemanticCommentManager;

            m_document = document;

            InitializeComponent();

            // Warning1 reports a duplicate name and Warning2 a duplicate abbreviation; Hidden
            // rather than Collapsed keeps their layout space.
            Warning1.Visibility = Visibility.Hidden;
            Warning2.Visibility = Visibility.Hidden;

            // No abbreviation TextChanged handler is attached here. It is attached on first focus,
            // so until then NameTextBoxOnTextChanged runs the abbreviation checks itself.
            AbbrTextBox.GotKeyboardFocus += AbbrTextBoxOnGotKeyboardFocus;
            NameTextBox.TextChanged += NameTextBoxOnTextChanged;

            CreateButton.Click += CreateButton_OnClick;

            // Stays disabled until a name edit runs the duplicate checks.
            CreateButton.IsEnabled = false;

        }

        public SemanticCommentDefinitionUc(Microsoft.Office.Interop.Word.Document document, IUserDefinedSemanticCommentManager userDefinedSemanticCommentManager, string name,
            string abbr, string description, string id)
        {
            m_userDefinedSemanticCommentManager = userDefinedSemanticCommentManager;

            m_document = document;

            m_editCommentId = id;

            InitializeComponent();

            Warning1.Visibility = Visibility.Hidden;
            Warning2.Visibility = Visibility.Hidden;

            SubHeader.Content = "Upravit typ sémantického komentáře";
            CreateButton.Content = "Uložit";
            // The fields are filled before any TextChanged handler is attached, so loading the
            // stored values neither regenerates the abbreviation nor enables saving.
            NameTextBox.Text = name;
            AbbrTextBox.Text = abbr;
            DescriptionTextBox.Text = description;

            AbbrTextBox.GotKeyboardFocus += (sender, args) => {
                if (string.IsNullOrEmpty(AbbrTextBox.Text)) {
                    AbbrHint.Content = "Zbývá 9/9 znaků";
                    return;
                }

                AbbrHint.Content = $"Zbývá {UserDefinedSemanticCommentType.MaxAbbrLength - AbbrTextBox.Text.Length}/9 znaků";
            };

            // In edit mode, every name change rebuilds the abbreviation from the name, replacing
            // the loaded one, and enables saving with no duplicate lookup.
            NameTextBox.TextChanged += (sender, args) => {
                var text = CreateAbbr(NameTextBox.Text);
                if (text.Length > UserDefinedSemanticCommentType.MaxAbbrLength) {
                    text = text.Substring(0, UserDefinedSemanticCommentType.MaxAbbrLength);
                }

                AbbrTextBox.Text = text;
                CreateButton.IsEnabled = true;
            };

            CreateButton.Click += CreateButtonOnClick;

            DescriptionTextBox.TextChanged += DescriptionTextBoxOnTextChanged;

            // Saving stays disabled until the name or description changes; editing only the
            // abbreviation does not enable it in this mode.
            CreateButton.IsEnabled = false;
        }

        private void DescriptionTextBoxOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            CreateButton.IsEnabled = true;
        }

        /// <summary>
        /// Edit save: removes the stored entry for this Id, then adds the edited values under the
        /// same Id. An edited type that Validate refuses leaves the stored one as it was.
        /// </summary>
        private void CreateButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var type = new UserDefinedSemanticCommentType() {Name = NameTextBox.Text, Abbr = AbbrTextBox.Text, Description = DescriptionTextBox.Text, Id = m_editCommentId};
            if (type.Validate() == MsWord.Helpers.ValidationResult.Success) {
                m_userDefinedSemanticCommentManager.Remove(m_document, type, false);
                m_userDefinedSemanticCommentManager.Add(m_document, type);
            }
            CloseParentWindow(false);
        }

        /// <summary>
        /// Builds a CamelCase abbreviation. The text is lowercased and decomposed to FormD, so
        /// diacritics become separate non-spacing marks, which are dropped. Whitespace is dropped
        /// too and makes the next kept character uppercase. Digits and punctuation are kept.
        /// Callers cut the result to MaxAbbrLength. Example: "sémantický komentář" gives
        /// "SemantickyKomentar" (18 characters), which a limit of 9 cuts to "Semantick".
        /// </summary>
        private string CreateAbbr(string text)
        {
            var charIndex = 0;
            var isWordStart = false;
            var str = text.ToLowerInvariant().Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(text.Length);
            foreach (var ch in str) {
                ++charIndex;
                if (char.IsWhiteSpace(ch)) {
                    isWordStart = true;
                }
                else if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark) {
                    // charIndex == 1 uppercases the very first character. If the text starts with
                    // whitespace, isWordStart covers the first kept character instead.
                    if (isWordStart || charIndex == 1) {
                        sb.Append(char.ToUpperInvariant(ch));
                        isWordStart = false;
                    }
                    else {
                        sb.Append(ch);
                    }
                }
            }

            return sb.ToString().Normalize(NormalizationForm.FormC);

        }

        /// <summary>
        /// New-type mode only. Blocks creation while the trimmed name already exists, and until the
        /// user takes over the abbreviation regenerates it and checks it as typed.
        /// </summary>
        private void NameTextBoxOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            var text = CreateAbbr(NameTextBox.Text);
            if (text.Length > UserDefinedSemanticCommentType.MaxAbbrLength) {
                text = text.Substring(0, UserDefinedSemanticCommentType.MaxAbbrLength);
            }

            if (!m_abbrUserEdited) {
                AbbrTextBox.Text = text;
                // Called directly because the abbreviation TextChanged handler is not attached
                // until first focus; the handler does not read the event args passed to it.
                AbbrTextBoxOnTextChanged(AbbrTextBox, textChangedEventArgs);
            }

            // Only spaces are trimmed before the lookup, so tabs or other whitespace count as part
            // of the name.
            if (m_userDefinedSemanticCommentManager.NameExists(NameTextBox.Text.Trim(' '))) {
                Warning1.Content = "Zadaný název už existuje.";
                Warning1.Visibility = Visibility.Visible;
                CreateButton.IsEnabled = false;
            }
            else {
                Warning1.Content = string.Empty;
                Warning1.Visibility = Visibility.Hidden;
                // The button is re-enabled only while the abbreviation warning is hidden, so
                // clearing one warning never overrides the other.
                CreateButton.IsEnabled = Warning2.Visibility != Visibility.Visible;
            }

        }

        private void AbbrTextBoxOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs keyboardFocusChangedEventArgs)
        {
            // The flag also keeps repeated focus from attaching the handler more than once.
            if (!m_abbrUserEdited) {
                m_abbrUserEdited = true;
                AbbrTextBox.TextChanged += AbbrTextBoxOnTextChanged;
            }
        }

        private void AbbrTextBoxOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            // The hint shows how many characters are left out of MaxAbbrLength; an empty box shows
            // the full count.
            if (string.IsNullOrEmpty(AbbrTextBox.Text)) {
                AbbrHint.Content = "Zbývá 9/9 znaků";
            }
            else {
                AbbrHint.Content = $"Zbývá {UserDefinedSemanticCommentType.MaxAbbrLength - AbbrTextBox.Text.Length}/9 znaků";
            }

            if (m_userDefinedSemanticCommentManager.AbbrExists(AbbrTextBox.Text.Trim(' '))) {
                Warning2.Content = "Zadaná zkratka již existuje.";
                Warning2.Visibility = Visibility.Visible;
                CreateButton.IsEnabled = false;
            }
            else {
                Warning2.Content = string.Empty;
                Warning2.Visibility = Visibility.Hidden;
                // The button is enabled only while the name warning is hidden, mirroring
                // NameTextBoxOnTextChanged.
                CreateButton.IsEnabled = Warning1.Visibility != Visibility.Visible;
            }
        }

        private void CreateButton_OnClick(object sender, RoutedEventArgs e)
        {
            // New mode saves under a fresh Guid Id without calling Validate, so the button's
            // enabled state is the only gate.
            var type = new UserDefinedSemanticCommentType() { Name = NameTextBox.Text, Abbr = AbbrTextBox.Text, Description = DescriptionTextBox.Text, Id = Guid.NewGuid().ToString() };
            m_userDefinedSemanticCommentManager.Add(m_document, type);
            CloseParentWindow(false);
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            CloseParentWindow(true);
        }

        private void CloseParentWindow(bool cancel)
        {
            // Only a DialogWindow<RemoveResult> host is closed, with Yes after a save and Cancel
            // otherwise. Any other host stays open, and the failure is logged and shown in a
            // message box.
            if (Window.GetWindow(this) is DialogWindow<RemoveResult> win) {
                win.DialogResult = cancel ? RemoveResult.Cancel : RemoveResult.Yes;
                win.Close();
            }
            else {
                const string msg = "Nelze zavřít dialogové okno.";
                var ex = new Exception(msg);
                Logger.Error(ex, msg);
                MessageBox.Show(msg, $"Chyba - {UcName}");
            }
        }
    }
}
