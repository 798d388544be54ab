namespace View.Navigator
{
    /// <summary>
    /// One step of the step bar: a menu item whose command is the OrgCreatorStep name PageFactory
    /// builds the step's page by.
    /// </summary>
    public class StepBarItem : MenuItem
    {
    }
}
