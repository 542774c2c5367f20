/*
 * Manages user-defined semantic comment types that are stored in a custom XML settings part of a
 * Word document, and answers lookups on them by index. Add, Edit and Remove work on m_document and
 * require the eEdice.dotx template. They read the stored type list through
 * SemanticCommentSettings, change it and write the whole list back with UpdateUserDefined. Refresh
 * reloads m_commentTypes from the SemanticComments node, sorted by name. NameExists, AbbrExists,
 * IsFull and the index getters read only that cached list, so they reflect the document as of the
 * last Refresh. Edit and Remove link existing Word comments to a type by comparing each comment's
 * Initial with the type's abbreviation, ignoring case and surrounding spaces, and ask the user
 * before touching those comments.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers
{
  using Forms;
  using Helpers;
  using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions;
  using Microsoft.Office.Core;
  using Microsoft.Office.Interop.Word;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Documents;
  using Template;
  using Util;
  using Util.SettingsModel;

  public class UserDefinedSemanticCommentManager : IUserDefinedSemanticCommentManager
  {
    private static readonly NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The two paths differ only in whether the SemanticComments element carries the ns0 prefix.
    /// LoadSemanticCommentSettingsXmlNode tries this one first and falls back to the second.
    /// </summary>
    private const string SEMANTIC_COMMENTS_X_PATH = "/ns0:EediceSettings[1]/ns0:SemanticComments[1]";
    private const string SEMANTIC_COMMENTS_X_PATH2 = "/ns0:EediceSettings[1]/SemanticComments[1]";

    /// <summary>
    /// Limit used only by IsFull. Add enforces its own fixed count of ten against the stored list
    /// instead.
    /// </summary>
    private readonly int m_maxTypes;
    private Document m_document;
    /// <summary>
    /// Cache of types, empty until Refresh fills it. After Refresh it is sorted by Name, and the
    /// int ids taken by the getters are positions in that sorted order.
    /// </summary>
    private IList<UserDefinedSemanticCommentType> m_commentTypes;
    private readonly DocumentSettings<SemanticComments>
      m_customDocumentSettings = new DocumentSettings<SemanticComments>();

    /// <summary>
    /// The constructor loads nothing, so Refresh must run before the lookups return any types.
    /// </summary>
    public UserDefinedSemanticCommentManager(Document document, int maxTypes)
    {
      m_document = document;
      m_maxTypes = maxTypes;
      m_commentTypes = new List<UserDefinedSemanticCommentType>();
    }
    
    /// <summary>
    ///   Adds custom semantic comment type into the document.
    /// </summary>
    /// <param name="userDefinedSemanticCommentType">Object of <see cref="UserDefinedSemanticCommentType"/></param>
    public void Add(Document document, UserDefinedSemanticCommentType userDefinedSemanticCommentType)
    {
      // Any result other than Success is logged as a warning and the type is not added, with no
      // message shown to the user.
      IEnumerable<ValidationResult> validationResults = userDefinedSemanticCommentType.Validate();
      if (validationResults != ValidationResult.Success)
      {
        Logger.LogValidationResults(validationResults, NLog.LogLevel.Warn);
        return;
      }

      // These checks and the write below all use m_document; the document parameter is not read in
      // this method.
      if (m_document == null)
      {
        const string message = "Cannot create new custom semantic comment type. The document reference is null.";
        Logger.Error(message);
        MessageBox.Show("Nelze vytvořit nový typ sémantického komentáře. Reference na dokument je null.",
          "Chyba - Vytvořit nový typ sémantického komentáře");
        return;
      }

      if (!new TemplateChecker().HasTemplate(m_document, "eEdice.dotx"))
      {
        Logger.Error("Cannot create new custom semantic comment type. The document hasn't attached template eEdice.dotx");
        MessageBox.Show(
          "Nelze vytvořit nový typ sémantického komentáře. Referencovaný dokument nemá šablonu eEdice.dotx.",
          "Chyba - Vytvořit nový typ sémantického komentáře");
        return;
      }

      // The list is read fresh from the document's settings, not from m_commentTypes, so a stale
      // cache does not affect the limit check.
      var semanticCommentSettings = new SemanticCommentSettings(m_document);
      List<UserDefinedSemanticCommentType> userDefinedSemanticCommentTypesList =
        semanticCommentSettings.GetUserDefinedCommentTypes();

      // Count > 9 rejects a list that already holds ten. With 9 stored the add goes through and
      // makes 10; with 10 stored it is refused.
      if (userDefinedSemanticCommentTypesList.Count > 9)
      {
        Logger.Warn("User tried to add more than 10 user defined semantic comment types.");
        MessageBox.Show("V dokumentu nelze vytvořit více než 10 typů vlastních sémantických komentářů.",
          "Chyba - Vytvořit nový typ sémantického komentáře");
        return;
      }

      // The new type is appended and the whole list is written back in a single update.
      userDefinedSemanticCommentTypesList.Add(userDefinedSemanticCommentType);
      semanticCommentSettings.UpdateUserDefined(userDefinedSemanticCommentTypesList);
    }

    /// <summary>
    ///   Edit custom semantic comment type in <paramref name="document"/>.
    /// </summary>
    /// <param name="document">Object of <see cref="Document"/></param>
    /// <param name="userDefinedSemanticCommentType">Object of <see cref="UserDefinedSemanticCommentType"/></param>
    public IEnumerable<ValidationResult> Edit(Document document, UserDefinedSemanticCommentType userDefinedSemanticCommentType)
    {
      // A non-empty validation result is returned to the caller, calling Validate a second time. A
      // null or empty result lets the edit proceed.
      if (userDefinedSemanticCommentType.Validate()?.Any() == true)
      {
        return userDefinedSemanticCommentType.Validate();
      }

      if (m_document == null)
      {
        Logger.Error("Cannot create new custom semantic comment type. The document reference is null.");
        MessageBox.Show("Nelze vytvořit nový typ sémantického komentáře. Reference na dokument je null.",
          "Chyba - Vytvořit nový typ sémantického komentáře");
        return null;
      }

      if (!new TemplateChecker().HasTemplate(m_document, "eEdice.dotx"))
      {
        Logger.Error("Cannot create new custom semantic comment type. The document hasn't attached template eEdice.dotx");
        MessageBox.Show(
          "Nelze vytvořit nový typ sémantického komentáře. Referencovaný dokument nemá šablonu eEdice.dotx.",
          "Chyba - Vytvořit nový typ sémantického komentáře");
        return null;
      }

      // Only spaces are trimmed. This is the abbreviation before editing, and it matches comments
      // both before the dialog and after it.
      string abbr = userDefinedSemanticCommentType.Abbr.Trim(' ');
      var userHasDocumentExistedComments = false;

      // The scan stops at the first match, because only the presence of a matching comment matters
      // here.
      foreach (Comment comment in document.Comments)
      {
        if (string.Equals(comment.Initial.Trim(' '), abbr, StringComparison.InvariantCultureIgnoreCase))
        {
          userHasDocumentExistedComments = true;
          break;
        }
      }

      if (userHasDocumentExistedComments)
      {
        // The type is looked up by Id in the cache; the cached Id is trimmed but the incoming one
        // is not. SingleOrDefault throws if two cached types share the Id, and a type missing from
        // the cache ends the edit with null.
        UserDefinedSemanticCommentType semanticCommentTypeToEdit = m_commentTypes.SingleOrDefault(ct => ct.Id.Trim(' ').Equals(userDefinedSemanticCommentType.Id));
        if (semanticCommentTypeToEdit == null)
        {
          return null;
        }

        var questionBoxUc = new QuestionBoxUc(
          "Úprava typu sémantického komentáře",
          semanticCommentTypeToEdit.Name,
          "Dokument obsahuje sémantické komentáře",
          new Run("Dokument obsahuje sémantické komentáře typu " + semanticCommentTypeToEdit.Name.Replace(" ", "\u00A0")+ ". Přejete si tyto komentáře také upravit?"),
          "Upravit komentáře");

        bool? dialogResult = new DialogWindow<RemoveResult>
        {
          Width = 410,
          Height = 200,
          WindowStartupLocation = WindowStartupLocation.CenterScreen,
          ResizeMode = ResizeMode.NoResize,
          Topmost = true,
          Title = questionBoxUc.UcName,
          Content = questionBoxUc
        }.ShowDialog();

        // A closed or declined question box ends the edit before the definition dialog opens, so
        // nothing is changed.
        if (dialogResult == null || dialogResult == false)
        {
          return null;
        }
      }

      // The definition control receives m_document, this manager, and the type's current name,
      // abbreviation, description and Id.
      var userControl = new SemanticCommentDefinitionUc(
        m_document,
        this,
        userDefinedSemanticCommentType.Name,
        userDefinedSemanticCommentType.Abbr,
        userDefinedSemanticCommentType.Description,
        userDefinedSemanticCommentType.Id);

      var dialogWindow = new DialogWindow<RemoveResult>
      {
        Width = 310,
        Height = 440,
        WindowStartupLocation = WindowStartupLocation.CenterScreen,
        ResizeMode = ResizeMode.NoResize,
        Topmost = true,
        Title = "Upravit typ sémantického komentáře",
        Content = userControl
      };

      dialogWindow.ShowDialog();

      // Only a Yes result from the window continues; any other result leaves the settings and the
      // comments untouched.
      if (dialogWindow.DialogResult != RemoveResult.Yes)
      {
        return null;
      }

      // Refresh reloads the cache from the document so that the lookup below sees the values saved
      // from the dialog.
      Refresh(m_document);

      // Exact Id match in the refreshed cache; the result is null if no type has that Id.
      UserDefinedSemanticCommentType editedUserDefinedSemanticCommentType =
        m_commentTypes.FirstOrDefault(c => c.Id == userDefinedSemanticCommentType.Id);

      // The stored list is read and written back as read; no entry is changed in these lines.
      var semanticCommentSettings = new SemanticCommentSettings(m_document);
      List<UserDefinedSemanticCommentType> userDefinedSemanticCommentTypesList =
        semanticCommentSettings.GetUserDefinedCommentTypes();
      semanticCommentSettings.UpdateUserDefined(userDefinedSemanticCommentTypesList);

      if (userHasDocumentExistedComments)
      {
        // Matching comments were found before the dialog, so a saved dialog (Yes) also
        // renames their Initial and Author to the new abbreviation.
        foreach (Comment comment in document.Comments)
        {
          if (string.Equals(comment.Initial.Trim(' '), abbr, StringComparison.InvariantCultureIgnoreCase))
          {
            // Initial and Author both receive the new abbreviation. For example, comments with
            // Initial "ab " become "XY" after the type's abbreviation changes from "ab" to "XY".
            comment.Initial = editedUserDefinedSemanticCommentType?.Abbr;
            comment.Author = editedUserDefinedSemanticCommentType?.Abbr;
          }
        }
      }

      // Every path after validation returns null, so a non-null result only ever carries
      // validation failures.
      return null;
    }


    /// <summary>
    ///   Remove custom semantic comment type in <paramref name="document"/>.
    /// </summary>
    /// <param name="document">Object of <see cref="Document"/></param>
    /// <param name="userDefinedSemanticCommentType">user defined semantic comment type</param>
    /// <param name="deleteComments">whether comments of this type may be deleted from the document</param>
    /// <returns>true if remove was done successfully. If not return false</returns>
    public bool Remove(Document document, UserDefinedSemanticCommentType userDefinedSemanticCommentType, bool deleteComments)
    {
      string commentAbbrToDeleteTrimmed = userDefinedSemanticCommentType.Abbr.Trim(' ');
      var userHasDocumentExistedComments = false;

      // Comments are searched only when deleteComments is true. Otherwise the type is removed from
      // the settings and its comments stay in the document.
      if (deleteComments)
      {
        foreach (Comment comment in document.Comments)
        {
          if (string.Equals(comment.Initial.Trim(' '), commentAbbrToDeleteTrimmed, StringComparison.InvariantCultureIgnoreCase))
          {
            userHasDocumentExistedComments = true;
            break;
          }
        }
      }

      if (userHasDocumentExistedComments)
      {
        // The cached type is matched by trimmed abbreviation with a case-sensitive Equals, unlike
        // the case-insensitive scan above. If no type matches, false is returned and nothing is
        // deleted.
        UserDefinedSemanticCommentType removedSemanticCommentType = m_commentTypes.SingleOrDefault(ct => ct.Abbr.Trim(' ').Equals(commentAbbrToDeleteTrimmed));
        if (removedSemanticCommentType == null)
        {
          return false;
        }

        var questionBoxUc = new QuestionBoxUc(
          "Odstranění typu sémantického komentáře",
          removedSemanticCommentType.Name,
          "Dokument obsahuje sémantické komentáře",
          new Run("Dokument obsahuje sémantické komentáře typu " + removedSemanticCommentType.Name.Replace(" ", "\u00A0") + ". Přejete si tyto komentáře také odstranit?"),
          "Odstranit komentáře");

        bool? dialogResult = new DialogWindow<RemoveResult>
        {
          Width = 410,
          Height = 200,
          WindowStartupLocation = WindowStartupLocation.CenterScreen,
          ResizeMode = ResizeMode.NoResize,
          Topmost = true,
          Title = questionBoxUc.UcName,
          Content = questionBoxUc
        }.ShowDialog();

        // Cancelling returns false before anything is deleted, whether comments or type.
        if (dialogResult == null || dialogResult == false)
        {
          return false;
        }

        // Deleted backwards by index, so that deleting a comment does not skip the one after it.
        for (int i = document.Comments.Count; i >= 1; i--)
        {
          // Word's Comments collection is 1-based, so i runs from Count down to 1.
          Comment comment = document.Comments[i];
          if (string.Equals(comment.Initial.Trim(' '), commentAbbrToDeleteTrimmed, StringComparison.InvariantCultureIgnoreCase))
          {
            // Both locks are cleared on every content control in the comment's range before that
            // comment is deleted.
            foreach (ContentControl contentControl in comment.Range.ContentControls)
            {
              contentControl.LockContentControl = false;
              contentControl.LockContents = false;
            }

            comment.Scope.Select();
            comment.Delete();
          }
        }
      }

      // These checks run after any comments have been deleted. If a check fails here, the comments
      // are already gone while the type stays stored.
      if (m_document == null)
      {
        Logger.Error("Cannot create new custom semantic comment type. The document reference is null.");
        MessageBox.Show("Nelze vytvořit nový typ sémantického komentáře. Reference na dokument je null.",
          "Chyba - Vytvořit nový typ sémantického komentáře");
        return false;
      }

      if (!new TemplateChecker().HasTemplate(m_document, "eEdice.dotx"))
      {
        Logger.Error(
          "Cannot create new custom semantic comment type. The document hasn't attached template eEdice.dotx");
        MessageBox.Show(
          "Nelze vytvořit nový typ sémantického komentáře. Referencovaný dokument nemá šablonu eEdice.dotx.",
          "Chyba - Vytvořit nový typ sémantického komentáře");
        return false;
      }

      var semanticCommentSettings = new SemanticCommentSettings(m_document);
      List<UserDefinedSemanticCommentType> userDefinedSemanticCommentTypesList =
        semanticCommentSettings.GetUserDefinedCommentTypes();

      // All stored types with the same Id are removed, and the count removed selects the branch
      // below.
      int removeCount = userDefinedSemanticCommentTypesList.RemoveAll(t =>
        t.Id == userDefinedSemanticCommentType.Id);

      switch (removeCount)
      {
        // Exactly one removed: the shortened list is written back and true is returned.
        case 1:
          semanticCommentSettings.UpdateUserDefined(userDefinedSemanticCommentTypesList);
          break;
        // None removed: an error is logged and shown, nothing is written, and false is returned.
        case 0:
          {
            const string message = "While editing user defined semantic comment types wasn't deleted any type.";
            var exception = new Exception(message);
            Logger.Error(exception, message);
            MessageBox.Show(
              "Objevila se chyba při editaci. V paměti nebyl nalezen editovaný typ sémantického komentáře.",
              "Chyba - Editovat typ sémantického komentáře");
            return false;
          }

        // More than one removed: all of them stay removed, the list is written back, the event is
        // logged, and true is still returned.
        default:
          {
            var exception = new Exception("While editing user defined semantic comment types wasn't deleted any type.");
            Logger.Error(exception, "While editing user defined semantic comment types was deleted more than one types.");
            semanticCommentSettings.UpdateUserDefined(userDefinedSemanticCommentTypesList);
            break;
          }
      }

      return true;
    }

    public void Refresh(Document document)
    {
      // The new reference is kept even if loading fails, and later Add, Edit and Remove calls use
      // it.
      m_document = document;

      CustomXMLNode eEdiceSettingsCustomXmlNode = LoadSemanticCommentSettingsXmlNode();
      // On failure the loader has already logged and shown a message, and m_commentTypes keeps its
      // previous contents.
      if (eEdiceSettingsCustomXmlNode == null)
      {
        return;
      }

      // The SemanticComments node's own XML is deserialized, not the whole settings part.
      SemanticComments semanticCommentSetting = m_customDocumentSettings.Deserialize(eEdiceSettingsCustomXmlNode.XML);
      m_commentTypes = new List<UserDefinedSemanticCommentType>(semanticCommentSetting.UserDefinedCommentTypes.Count);

      foreach (UserDefinedSemanticCommentType customSemanticCommentType in semanticCommentSetting
        .UserDefinedCommentTypes)
      {
        m_commentTypes.Add(customSemanticCommentType);
      }

      // Sorting by Name fixes the index order. For example, types named "Zeta" and "Alfa" give
      // "Alfa" at index 0.
      m_commentTypes = m_commentTypes.OrderBy(ct => ct.Name).ToList();
    }

    public bool NameExists(string name)
    {
      // Exact, case-sensitive comparison with no trimming, against the cache only.
      return m_commentTypes.Any(c => c.Name.Equals(name));
    }

    public bool AbbrExists(string abbr)
    {
      // Same rules as NameExists: exact, case-sensitive and untrimmed, checked against the cached
      // abbreviations.
      return m_commentTypes.Any(c => c.Abbr.Equals(abbr));
    }

    public bool IsFull()
    {
      // Full when the cache holds at least m_maxTypes entries. For example, with a limit of 10,
      // ten cached types give true.
      if (m_commentTypes.Count >= m_maxTypes)
      {
        return true;
      }

      return false;
    }

    public UserDefinedSemanticCommentType GetCommentType(int id)
    {
      if (id < 0)
      {
        return null;
      }

      // Valid ids run from 0 to Count - 1. With three cached types, id 3 fails 3 - 1 < 3 and
      // yields null.
      if (m_commentTypes.Count - 1 < id)
      {
        return null;
      }

      return m_commentTypes[id];
    }

    /// <summary>
    /// Returns true exactly when id is a valid index into the cache.
    /// </summary>
    public bool GetVisible(int id)
    {
      if (id < 0)
      {
        return false;
      }

      if (m_commentTypes.Count - 1 < id)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// An out-of-range id gives an empty string rather than null.
    /// </summary>
    public string GetLabel(int id)
    {
      if (id < 0)
      {
        return string.Empty;
      }

      if (m_commentTypes.Count - 1 < id)
      {
        return string.Empty;
      }

      return m_commentTypes[id].Name;
    }

    /// <summary>
    /// Same bounds as GetLabel; an out-of-range id returns an empty string instead of a
    /// description.
    /// </summary>
    public string GetDescription(int id)
    {
      if (id < 0)
      {
        return string.Empty;
      }

      if (m_commentTypes.Count - 1 < id)
      {
        return string.Empty;
      }

      return m_commentTypes[id].Description;
    }

    /// <summary>
    /// Each of the three lookup stages that fails logs an error, shows a message naming the
    /// document's FullName, and returns null.
    /// </summary>
    private CustomXMLNode LoadSemanticCommentSettingsXmlNode()
    {
      CustomXMLPart eEdiceSettingsCustomXmlPart = m_customDocumentSettings.LoadSettingsXmlPart(m_document);
      if (eEdiceSettingsCustomXmlPart == null)
      {
        var message = "Error while loading EediceSettings CustomXmlPart.";
        var exc = new NullReferenceException(message);
        Logger.Error(exc, message);
        MessageBox.Show("Nepodařilo se z dokumentu \"" + m_document.FullName + "\" načíst uživatelské nastavení sémantických komentářů.",
          "Chyba - Sémantické komentáře");
        return null;
      }

      CustomXMLNode eEdiceSettingsCustomXmlNode = eEdiceSettingsCustomXmlPart.DocumentElement;
      if (eEdiceSettingsCustomXmlNode == null)
      {
        var message = "Error while loading root xml node from EediceSettings CustomXmlPart.";
        var exc = new NullReferenceException(message);
        Logger.Error(exc, message);
        MessageBox.Show("Nepodařilo se z dokumentu \"" + m_document.FullName + "\" načíst uživatelské nastavení sémantických komentářů.",
          "Chyba - Sémantické komentáře");
        return null;
      }

      CustomXMLNode semanticCommentsNode = eEdiceSettingsCustomXmlNode.SelectSingleNode(SEMANTIC_COMMENTS_X_PATH);
      if (semanticCommentsNode == null)
      {
        // The fallback path handles a SemanticComments element without the ns0 prefix.
        semanticCommentsNode = eEdiceSettingsCustomXmlNode.SelectSingleNode(SEMANTIC_COMMENTS_X_PATH2);
        if (semanticCommentsNode == null)
        {
          var message = "Error while loading semantic comment xml node from EediceSettings CustomXmlPart.";
          var exc = new NullReferenceException(message);
          Logger.Error(exc, message);
          MessageBox.Show("Nepodařilo se z dokumentu \"" + m_document.FullName + "\" načíst uživatelské nastavení sémantických komentářů.",
            "Chyba - Sémantické komentáře");
          return null;
        }
      }

      return semanticCommentsNode;
    }
  }
}
