using System.Data;

namespace WebApp.NewUserControl
{
    /// <summary>
    /// One function type of the function selection: its name and the functions enabled in it,
    /// two a row (columns Function1 and Function2).
    /// </summary>
    public class EnableDisableFunction
    {
        public string Title { get; set; }

        public DataTable dtFunction { get; set; }
    }
}
