/*
 * Implements a layout engine that, before running the base layout, asks each child of the
 * container that implements IControlLayout to position itself. The container must be a Control,
 * because its Controls collection is enumerated.
 */
using System;
using RenleVik;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace ValnoLia.U4.Controls
{
    public class PpsLayoutEngine :LayoutEngine
    {
        /// <remarks>
        /// super.Layoutㄛ眈LayoutEngineメ堤腔PerformLayout萸Invoke
        /// 菴堤腔Layout岆瘁垀隅Overrideㄛ
        /// </remarks>
        public override bool Layout(Object container, LayoutEventArgs layoutEventArgs)
        {
            //悵湔Sufaceㄛ晞尨掀婺喳趼睫
            Control control = container as Control;
            IControlLayout controlChild;
            foreach (Control child in control.Controls)
            {
                if (child is IControlLayout)
                {
                    controlChild = child as IControlLayout;
                    controlChild.LayoutMySelf();
                }
            }

            return base.Layout(container, layoutEventArgs);
        }
    }
}
