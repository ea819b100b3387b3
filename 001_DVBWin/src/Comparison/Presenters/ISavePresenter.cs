/*
 * Save contract: create a SaveFileDialog, save to a file name by index, or copy to the clipboard.
 */
using System;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    public interface ISavePresenter
    {
        SaveFileDialog CreateFileDialog();
        void Save(string fileName, int index);
        void SaveToClipboard();
    }
}
