using RenleVik.Properties;

namespace RenleVik
{
    /// <summary>
    /// Looks up the text of a language key: the keys are the names of the LKeyU4 resources, read
    /// in the current language.
    /// </summary>
    public class LanguageManager
    {
        private static readonly LanguageManager instance = new LanguageManager();

        private LanguageManager()
        {
        }

        public static LanguageManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The resource stored under the key; null for a null key or a key with no resource, so the
        /// caller keeps its own text.
        /// </summary>
        public object this[string key]
        {
            get
            {
                if (key == null)
                {
                    return null;
                }
                return LKeyU4.ResourceManager.GetObject(key, LKeyU4.Culture);
            }
        }

        public string GetKeyStr(string key)
        {
            return this[key] as string;
        }
    }
}
