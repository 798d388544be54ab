namespace View.Model
{
    /// <summary>
    /// One value of a setting with the name shown for it.
    /// </summary>
    public class NameValueVModel
    {
        public string Name { get; set; }

        public int Value { get; set; }
    }
}
