using View.Model;

namespace PelsaVan.Model
{
    /// <summary>
    /// 多步页面容器: the page that holds the pages of a multi-step setting; each MultiStepsSetPage
    /// keeps the container it belongs to.
    /// </summary>
    public class MultiStepsSetPageContainer : BasePage
    {
    }
}
