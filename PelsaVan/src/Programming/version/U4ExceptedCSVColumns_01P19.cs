/*
 * Version-specific CSV column type that adds nothing to its base class.
 */
namespace PelsaVan.Programming.version
{
    public class U4ExceptedCSVColumns_01P19 : U4ExceptedCSVColumns
    {
    }
}
