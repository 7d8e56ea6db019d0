/*
 * Maps five fixed keys to localized list titles; the translations are read once, when the provider
 * is constructed.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Common.Localization;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class PrePopulatedListNamesProvider
    {
        private readonly Dictionary<string, string> _dictionary;

        public PrePopulatedListNamesProvider()
        {
            _dictionary = new Dictionary<string, string>
                {
                    {"movies", Translations.prenamed_list_movies},
                    {"private", Translations.prenamed_list_private},
                    {"shopping", Translations.prenamed_list_shopping},
                    {"wishlist", Translations.prenamed_list_wishlist},
                    {"work", Translations.prenamed_list_work}
                };
        }

        public string this[string name]
        {
            get
            {
                // Lookups use the default case-sensitive comparer, so "Work" is not found, and any
                // key outside the five throws KeyNotFoundException.
                return _dictionary[name];
            }
        }
    }
}
