namespace RenleVik
{
    /// <summary>
    /// One translated text of a list, e.g. a grid column header: Key names the column.
    /// </summary>
    public class LanguageItem
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
