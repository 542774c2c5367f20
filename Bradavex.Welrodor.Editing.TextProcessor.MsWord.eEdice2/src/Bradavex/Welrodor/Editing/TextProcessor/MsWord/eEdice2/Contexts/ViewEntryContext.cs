/*
 * Loads lists of hidden character styles, paragraph styles and groups from a JSON file into one
 * set of ViewEntry objects, and writes that set back. Each entry is tagged with a Czech group name
 * that pairs with one JSON key: "Znakové styly" with hiddenCharacterStyles, "Odstavcové styly"
 * with hiddenParagraphStyles and "Skupiny" with hiddenGroups. SaveChanges uses the same three
 * names to sort entries back into their arrays. The data is loaded in the constructor from
 * JsonFileJObject, and the rebuilt JObject is handed to the base SaveChanges.
 */
using System;
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
using Newtonsoft.Json.Linq;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts
{
    public class ViewEntryContext : JsonFileDataContext
    {
        private const string HIDDEN_PARAGRAPH_STYLES_JSON_ELEMENT_NAME = "hiddenParagraphStyles";
        private const string HIDDEN_CHARACTER_STYLES_JSON_ELEMENT_NAME = "hiddenCharacterStyles";
        private const string HIDDEN_GROUPS_JSON_ELEMENT_NAME = "hiddenGroups";

        public ISet<ViewEntry> ViewEntries { get; } = new HashSet<ViewEntry>();

        /// <summary>
        /// LoadData is sealed because the constructor calls it, so no subclass can override a
        /// method that would run before its own constructor.
        /// </summary>
        public ViewEntryContext(Uri fileUri) : base(fileUri) => LoadData();

        /// <summary>
        /// Entries are added to the existing set and never cleared, so a second call adds to what
        /// is already loaded. Whether repeated Ids then collapse depends on ViewEntry's equality.
        /// </summary>
        public sealed override void LoadData()
        {
            LoadData(HIDDEN_CHARACTER_STYLES_JSON_ELEMENT_NAME, "Znakové styly");
            LoadData(HIDDEN_PARAGRAPH_STYLES_JSON_ELEMENT_NAME, "Odstavcové styly");
            LoadData(HIDDEN_GROUPS_JSON_ELEMENT_NAME, "Skupiny");
        }

        private void LoadData(string tokenName, string groupName)
        {
            // A missing key, or a key whose value is not an array, skips that group without error.
            if (!(JsonFileJObject.SelectToken(tokenName) is JArray hiddenViewEntries)) return;
            using (IEnumerator<JToken> hiddenViewEntriesEnumerator = hiddenViewEntries.Children().GetEnumerator())
            {
                while (hiddenViewEntriesEnumerator.MoveNext())
                {
                    JToken viewEntryJson = hiddenViewEntriesEnumerator.Current;
                    // The entry gets the group of the list it was read from, which SaveChanges
                    // writes it back to.
                    if (viewEntryJson != null) ViewEntries.Add(new ViewEntry { Id = viewEntryJson.ToString(), GroupName = groupName });
                }
            }
        }

        public override bool SaveChanges()
        {
            JArray hiddenParagraphStyles = new JArray();
            JArray hiddenCharacterStyles = new JArray();
            JArray hiddenGroups = new JArray();

            foreach (ViewEntry viewEntry in ViewEntries)
            {
                // Null entries, and entries whose GroupName matches none of the three names, go to
                // no array and are lost on save.
                switch (viewEntry?.GroupName)
                {
                    case "Znakové styly":
                        hiddenCharacterStyles.Add(new JValue(viewEntry.Id));
                        break;
                    case "Odstavcové styly":
                        hiddenParagraphStyles.Add(new JValue(viewEntry.Id));
                        break;
                    case "Skupiny":
                        hiddenGroups.Add(new JValue(viewEntry.Id));
                        break;
                }
            }

            // JObject keeps properties in the order added, so the file always has the version
            // first, then all three arrays, even when they are empty. The order inside each array
            // follows the set's enumeration order.
            var viewSettingsVersion = new JProperty("viewSettingsVersion", "1.0.0");
            JProperty hiddenParagraphStylesToken = new JProperty(HIDDEN_PARAGRAPH_STYLES_JSON_ELEMENT_NAME, hiddenParagraphStyles);
            JProperty hiddenCharacterStylesToken = new JProperty(HIDDEN_CHARACTER_STYLES_JSON_ELEMENT_NAME, hiddenCharacterStyles);
            JProperty hiddenGroupsToken = new JProperty(HIDDEN_GROUPS_JSON_ELEMENT_NAME, hiddenGroups);
            var jsonContent = new JObject
            {
                viewSettingsVersion,
                hiddenCharacterStylesToken,
                hiddenParagraphStylesToken,
                hiddenGroupsToken
            };
            return SaveChanges(jsonContent);
        }
    }
}
