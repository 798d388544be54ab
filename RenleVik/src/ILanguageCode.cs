/*
 * Contract for types that hand out an encoded and a decoded string, neither taking input.
 */
namespace RenleVik
{
    public interface ILanguageCode
    {

        string Encode();

        string Decode();

    }
}
