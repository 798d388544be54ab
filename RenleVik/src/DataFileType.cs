/*
 * Names the two kinds of data file: a plain data file and XML.
 */
namespace RenleVik
{
    public enum DataFileType
    {
        Data,
        Xml
    }
}
