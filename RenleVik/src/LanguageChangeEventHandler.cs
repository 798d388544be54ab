/*
 * Declares two delegate signatures that take a sender plus a language-related argument object.
 */
namespace RenleVik
{
    public delegate void LanguageChangeEventHandler(object sender, LanguageChangeEventArgs e);


    public delegate void RegiteControlDispose(object sender, LanguageArgs arg);



}
