/*
 * Maps locale strings to EnumLanguage and EnumLanguage to language codes, sets up and changes the
 * current language, and looks up localized text by key.
 */
using Foundation.Core.BusinessLayer.Configuration;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Manager
{
    public interface ILocalizationManager
    {
        Dictionary<string, EnumLanguage> SupportedLanguages { get; }

        /// <summary>
        /// When called with no argument, InitLanguage uses English.
        /// </summary>
        void InitLanguage(EnumLanguage initLanguage = EnumLanguage.English);
        
        void UpdateLanguage(EnumLanguage language, object context = null);

        EnumLanguage GetLanguage(string locale);

        string Localize(string key);
        
        string GetLanguageCode(EnumLanguage enumLanguage);
    }
}
