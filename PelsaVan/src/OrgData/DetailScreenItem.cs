/*
 * Plain row object for how one item appears on the detail screen. Style, colours, font size, line
 * height and alignment are all integer codes, and ItemIndex is kept apart from the Item code.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 详细画面的一个显示项（tabDetailScreenItem 的一行）
    /// </summary>
    public class DetailScreenItem
    {
        public int Style { get; set; }

        public int RecvMode { get; set; }

        public int Item { get; set; }

        public int ItemIndex { get; set; }

        public int ContentColor { get; set; }

        public int FontSize { get; set; }

        public int BackgroundColor { get; set; }

        public int LineHeight { get; set; }

        public int Alignment { get; set; }
    }
}
