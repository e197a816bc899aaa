/*
 * Shows a save dialog in the constructor and keeps the chosen path in fileName, or null if the
 * user cancels.
 */
using Microsoft.Win32;

public class SaveDialog
{

    protected internal string fileName { get; set; }

    public SaveDialog(string fn, string ext, string filter)
    {
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.FileName = fn;
        saveFileDialog.DefaultExt = ext;
        saveFileDialog.Filter = filter;
        // FilterIndex counts from 1, so this preselects the second filter in filter.
        saveFileDialog.FilterIndex = 2;
        saveFileDialog.RestoreDirectory = true;

        // ShowDialog returns a nullable bool, so false and null both count as cancel.
        if (saveFileDialog.ShowDialog() == true)
        {
            fileName = saveFileDialog.FileName;
        } else
        {
            fileName = null;
        }
    }

}
