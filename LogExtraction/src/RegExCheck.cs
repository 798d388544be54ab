using System.Text.RegularExpressions;

namespace LogExtraction
{
    /// <summary>
    /// Format checks on what the user types.
    /// </summary>
    public class RegExCheck
    {
        /// <summary>
        /// True for one address of the form name@domain.tld, e.g. "a.b@mail.example.com"; an empty
        /// string or a list of addresses is not valid.
        /// </summary>
        public static bool IsValidEmail(string sEmail)
        {
            return Regex.IsMatch(sEmail, @"^[\w.+-]+@([\w-]+\.)+[A-Za-z]{2,}$");
        }
    }
}
