// Stand-in for Word (not Word itself): the Word enumerations the code uses, with the members it
// names. Key codes combine by addition, as BuildKeyCode does.
namespace Microsoft.Office.Interop.Word
{
    public enum WdStyleType { wdStyleTypeParagraph = 1, wdStyleTypeCharacter = 2, wdStyleTypeTable = 3, wdStyleTypeList = 4, wdStyleTypeParagraphOnly = 5 }

    public enum WdBuiltinStyle { wdStyleNormal = -1, wdStyleDefaultParagraphFont = -66 }

    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }

    public enum WdSelectionType { wdSelectionIP = 1, wdSelectionNormal = 2 }

    public enum WdProtectionType { wdNoProtection = -1, wdAllowOnlyRevisions = 0, wdAllowOnlyComments = 1, wdAllowOnlyFormFields = 2, wdAllowOnlyReading = 3 }

    public enum WdContentControlType { wdContentControlRichText = 0, wdContentControlText = 1 }

    public enum WdSpecialPane { wdPaneNone = 0, wdPaneComments = 15, wdPaneRevisionsHoriz = 20, wdPaneRevisionsVert = 21 }

    public enum WdViewType { wdPrintView = 3 }

    public enum WdUnits { wdCharacterFormatting = 13 }

    public enum WdInformation { wdActiveEndPageNumber = 3, wdNumberOfPagesInDocument = 4 }

    public enum WdGoToItem { wdGoToPage = 1 }

    public enum WdGoToDirection { wdGoToFirst = 1, wdGoToNext = 2 }

    public enum WdWordDialog { wdDialogEditReplace = 117 }

    /// <summary>
    /// Word's WdKey also has keys that are absent here, such as the function and arrow keys; only
    /// these members exist in this stub.
    /// </summary>
    public enum WdKey
    {
        wdKeyNumeric0 = 96, wdKeyNumeric1, wdKeyNumeric2, wdKeyNumeric3, wdKeyNumeric4, wdKeyNumeric5, wdKeyNumeric6, wdKeyNumeric7, wdKeyNumeric8, wdKeyNumeric9,
        wdKeyA = 65, wdKeyB, wdKeyC, wdKeyD, wdKeyE, wdKeyF, wdKeyG, wdKeyH, wdKeyI, wdKeyJ, wdKeyK, wdKeyL, wdKeyM,
        wdKeyN, wdKeyO, wdKeyP, wdKeyQ, wdKeyR, wdKeyS, wdKeyT, wdKeyU, wdKeyV, wdKeyW, wdKeyX, wdKeyY, wdKeyZ,
        wdKeySpacebar = 32, wdKeySemiColon = 186, wdKeyHyphen = 189, wdKeySingleQuote = 222,
        wdKeyShift = 256, wdKeyControl = 512, wdKeyAlt = 1024,
    }
}
