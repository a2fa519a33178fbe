/*
 * Loads, saves and queries a tree of translated text stored as JSON, where AppLanguage holds
 * Languages, each Language holds ItemCollections, and each collection holds LanguageItems keyed by
 * id. LoadLanguages reads a file through DeSerializeLanguage.FromJson, and SaveLanguages writes
 * the output of SerializeLanguage.ToJson; both use the shared Converter.Settings and turn any
 * exception into null or false. The lookups are linear scans that return the first match.
 * GetLanguageItem calls GetLanguageItemList, which calls GetItemCollectionList, and each step
 * returns null when nothing matches. UpdateLanguageItem is the only method that changes the tree,
 * replacing an item in place in the object passed in.
 */
namespace obrevex.shared
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.IO;


    /// <summary>
    /// Language saving and retrieval from a JSON file.
    /// </summary>
    public class AppLanguage
    {
        [JsonProperty("languages")]
        public List<Language> Languages { get; set; }


        /// <summary>
        /// Returns null both when the file does not exist and when reading or parsing throws, so a
        /// null result does not tell the caller which of the two happened.
        /// </summary>
        public static AppLanguage LoadLanguages(string path)
        {
            try
            {
                string txtLanguages = "";
 
                if (System.IO.File.Exists(path))
                {
                    txtLanguages = System.IO.File.ReadAllText(path);

                    return DeSerializeLanguage.FromJson(txtLanguages);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// The ref parameter is only read and is serialized as it is. WriteAllText replaces any
        /// existing file, and the method returns false if serializing or writing throws.
        /// </summary>
        public static bool SaveLanguages(string path, ref AppLanguage language)
        {
            try
            {
                string jsonString = SerializeLanguage.ToJson(language);

                System.IO.File.WriteAllText(path, jsonString);

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }


        /// <summary>
        /// An id is turned into a name, or a name into an id. If both are passed, languageId wins
        /// and languageText is ignored. Names are matched by lower-casing both sides, but only the
        /// input is trimmed: " English " matches a stored "english". languageList and its Languages
        /// must be non-null.
        /// </summary>
        public static string GetLanguageIdOrText(ref AppLanguage languageList, string languageText = null, string languageId = null)
        {
            if (languageText is null && languageId is null)
                return null;
            else
            {
                if (languageId != null)
                {
                    for (int i = 0; i < languageList.Languages.Count; i++)
                    {
                        if (languageList.Languages[i].LanguageId == languageId)
                            return languageList.Languages[i].LanguageName;
                    }
                    return null;
                }

                if (languageText != null)
                {
                    for (int i = 0; i < languageList.Languages.Count; i++)
                    {
                        if (languageList.Languages[i].LanguageName.ToLower() == languageText.ToLower().Trim())
                            return languageList.Languages[i].LanguageId;
                    }
                    return null;
                }

                return null;
            }

        }


        /// <summary>
        /// Ids are matched exactly at all three levels, and the first item whose ItemId equals
        /// languageItem.ItemId is replaced. It returns false when no such item exists and never
        /// adds a new one.
        /// </summary>
        public static bool UpdateLanguageItem(ref AppLanguage languageList, string languageId, string collId, LanguageItem languageItem)
        {
            for (int i = 0; i < languageList.Languages.Count; i++)
            {
                if (languageList.Languages[i].LanguageId == languageId)
                {
                    for (int x = 0; x < languageList.Languages[i].ItemCollections.Count; x++)
                    {
                        if (languageList.Languages[i].ItemCollections[x].ItemCollectionId == collId)
                        {
                            for (int y = 0; y < languageList.Languages[i].ItemCollections[x].LanguageItems.Count; y++)
                            {
                                if (languageList.Languages[i].ItemCollections[x].LanguageItems[y].ItemId == languageItem.ItemId)
                                {
                                    // The list slot now points to the new object, so any other
                                    // reference still held to the old item keeps the old text.
                                    languageList.Languages[i].ItemCollections[x].LanguageItems[y] = languageItem;
                                    return true;
                                }
                            }
                        }
                    }
                }

            }
            return false;
        }



        /// <summary>
        /// Returns the loaded list itself, not a copy, so changes made to it change the data that
        /// SaveLanguages later writes.
        /// </summary>
        public static List<Language> GetLanguageList(ref AppLanguage language) => language.Languages;


        /// <summary>
        /// Only languageList is checked for null; a null Languages list would still throw inside
        /// the loop.
        /// </summary>
        public static List<ItemCollection> GetItemCollectionList(string LanguageId, ref AppLanguage languageList)
        {

            if (languageList is null)
            {
                throw new ArgumentNullException(nameof(languageList));
            }

            for (int i = 0; i < languageList.Languages.Count; i++)
            {
                if (languageList.Languages[i].LanguageId == LanguageId)
                    return languageList.Languages[i].ItemCollections;
            }
            return null;

        }

        /// <summary>
        /// A null result can mean either that the language id or that the collection id was not
        /// found.
        /// </summary>
        public static List<LanguageItem> GetLanguageItemList(string LanguageId, string ItemCollectionId, ref AppLanguage languageList)
        {
            List<ItemCollection> collList = GetItemCollectionList(LanguageId,ref languageList);

            if (collList is null)
                return null;

            for (int i = 0; i < collList.Count; i++)
            {
                if (collList[i].ItemCollectionId == ItemCollectionId)
                {
                    return collList[i].LanguageItems;

                }
            }
            return null;

        }


        /// <summary>
        /// The item is chosen by ItemId within the given language and collection, and the method
        /// returns null if any of the three ids does not match.
        /// </summary>
        public static LanguageItem GetLanguageItem(string LanguageId,string ItemCollectionId, string LanguageItemId, ref AppLanguage languageList)
        {
            List<LanguageItem> languageItemsList = GetLanguageItemList(LanguageId,ItemCollectionId, ref languageList);

            if (languageItemsList is null)
                return null;

            for (int i = 0; i < languageItemsList.Count; i++)
            {
                if (languageItemsList[i].ItemId == LanguageItemId)
                    return languageItemsList[i];
            }
            return null;
        }

        /// <summary>
        /// Unlike the other getters, this one finds the language by name, matched as in
        /// GetLanguageIdOrText, and returns the string "missing" instead of null. It does so when
        /// the text is not found or when languageList or its Languages is null. A null
        /// selectedLanguage throws.
        /// </summary>
        public static string GetLanguageText( string selectedLanguage, string itemId, string collectionsId, ref AppLanguage languageList)
        {

            if (languageList?.Languages != null)
            {
                for (int i = 0; i < languageList.Languages.Count; i++)
                {
                    if (languageList.Languages[i].LanguageName.ToLower() == selectedLanguage.ToLower().Trim())
                    {
                        List<ItemCollection> itemCollList = languageList.Languages[i].ItemCollections;

                        for (int w = 0; w < itemCollList.Count; w++)
                        {
                            if (itemCollList[w].ItemCollectionId == collectionsId)
                            {
                                List<LanguageItem> languageItems = itemCollList[w].LanguageItems;

                                for (int y = 0; y < languageItems.Count; y++)
                                {
                                    if (languageItems[y].ItemId == itemId)
                                        return languageItems[y].ItemText;

                                }
                            }
                        }
                    }
                }
            }

            return "missing";
        }

    }

    /// <summary>
    /// LanguageId is what the id-based lookups match. LanguageName is what GetLanguageIdOrText and
    /// GetLanguageText compare, ignoring case.
    /// </summary>
    [System.Serializable]
    public class Language
    {
        [JsonProperty("languageId")]
        public string LanguageId { get; set; }

        [JsonProperty("languageName")]
        public string LanguageName { get; set; }

        [JsonProperty("itemCollections")]
        public List<ItemCollection> ItemCollections { get; set; }
    }

    /// <summary>
    /// Only ItemCollectionId takes part in lookups; ItemCollectionName is just carried through load
    /// and save.
    /// </summary>
    [System.Serializable]
    public class ItemCollection
    {
        [JsonProperty("itemCollectionId")]
        public string ItemCollectionId { get; set; }

        [JsonProperty("itemCollectionName")]
        public string ItemCollectionName { get; set; }

        [JsonProperty("languageItems")]
        public List<LanguageItem> LanguageItems { get; set; }
    }

    /// <summary>
    /// The ItemId must be unique within its collection for the lookups to be predictable, since
    /// only the first match is ever returned or replaced.
    /// </summary>
    [System.Serializable]
    public class LanguageItem
    {
        [JsonProperty("itemId")]
        public string ItemId { get; set; }

        [JsonProperty("itemText")]
        public string ItemText { get; set; }
    }

    public static class DeSerializeLanguage
    {
        public static AppLanguage FromJson(string json) => JsonConvert.DeserializeObject<AppLanguage>(json, Converter.Settings);
    }

    public static class SerializeLanguage
    {
        /// <summary>
        /// ToJson is declared as an extension method, so it can also be called as
        /// language.ToJson().
        /// </summary>
        public static string ToJson(this AppLanguage self) => JsonConvert.SerializeObject(self, Converter.Settings);
    }

    internal static class Converter
    {
        /// <summary>
        /// With MetadataPropertyHandling.Ignore, properties such as $type or $id in the file are
        /// not acted on as metadata. DateParseHandling.None keeps date-like text as plain strings.
        /// The ISO converter only affects DateTime members, and none of the classes here have any.
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
            },
        };
    }
}
