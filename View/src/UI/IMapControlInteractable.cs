/*
 * Marked ComVisible so that COM clients can print, preview printing and edit a named step.
 */
using System;
using System.Runtime.InteropServices;

namespace View.UI
{
    [ComVisible(true)]
    public interface IMapControlInteractable
    {
        void Print();
        void ShowPrintPreviewDialog();
        void Edit(String stepName);
    }
}
