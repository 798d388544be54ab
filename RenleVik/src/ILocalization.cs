/*
 * Contract for objects that carry a settable language key and accept a value of any type to fill
 * their language from.
 */
namespace RenleVik
{
    public interface ILocalization
    {
        string LanguageKey
        {
            get;
            set;
        }
        void FillLanguage(object value);

    }
}
