// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: the texts of an IODD.
using System;
using System.Collections.Generic;

namespace TEConcept.IOLink.IODD.Types
{
    /// <summary>A text of the description, looked up by its text id in the current language.
    /// Setting Value replaces the looked-up text.</summary>
    public class TextRef_t
    {
        private string value;

        internal TextRef_t()
        {
        }

        internal TextRef_t(string textId, ExternalTextCollection_t texts)
        {
            TextId = textId;
            Texts = texts;
        }

        internal string TextId { get; private set; }

        internal ExternalTextCollection_t Texts { get; private set; }

        public string Value
        {
            get
            {
                if (value != null)
                    return value;
                if (Texts == null || string.IsNullOrEmpty(TextId))
                    return string.Empty;
                return Texts.Resolve(TextId) ?? string.Empty;
            }
            set { this.value = value; }
        }

        public override string ToString()
        {
            return Value;
        }
    }

    public class Language_t
    {
        internal Language_t(Languages language)
        {
            Language = language;
            Texts = new Dictionary<string, string>();
        }

        public Languages Language { get; private set; }

        internal Dictionary<string, string> Texts { get; private set; }

        public override string ToString()
        {
            return Language.ToString();
        }
    }

    /// <summary>The texts of an IODD: the primary language and the further languages. A text id
    /// missing in the current language is taken from the primary language, then from the standard
    /// definitions.</summary>
    public class ExternalTextCollection_t
    {
        internal ExternalTextCollection_t()
        {
            PrimaryLanguage = new Language_t(Types.Languages.EN);
            Languages = new List<Language_t> { PrimaryLanguage };
            CurrentLanguage = PrimaryLanguage.Language;
        }

        public Language_t PrimaryLanguage { get; internal set; }

        /// <summary>All languages, the primary one first.</summary>
        public List<Language_t> Languages { get; private set; }

        internal Languages CurrentLanguage { get; set; }

        internal ExternalTextCollection_t Fallback { get; set; }

        internal Language_t Find(Languages language)
        {
            return Languages.Find(l => l.Language == language);
        }

        internal string Resolve(string textId)
        {
            return Lookup(textId, CurrentLanguage);
        }

        internal string Lookup(string textId, Languages language)
        {
            string text;
            Language_t current = Find(language);
            if (current != null && current.Texts.TryGetValue(textId, out text))
                return text;
            if (PrimaryLanguage.Texts.TryGetValue(textId, out text))
                return text;
            return Fallback != null ? Fallback.Lookup(textId, language) : null;
        }

        /// <summary>Turns an xml:lang code such as "en" or "de-DE" into a Languages value.</summary>
        internal static bool TryGetLanguage(string code, out Languages language)
        {
            language = Types.Languages.EN;
            if (string.IsNullOrEmpty(code))
                return false;
            string shortCode = code.Split('-', '_')[0].ToUpperInvariant();
            return Enum.TryParse(shortCode, out language) && Enum.IsDefined(typeof(Languages), language);
        }
    }
}
