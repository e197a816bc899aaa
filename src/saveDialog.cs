using Microsoft.Win32;

public class SaveDialog
{

    protected internal string fileName { get; set; }

    public SaveDialog(string fn, string ext, string filter)
    {
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        saveFileDialog1.FileName = fn;
        saveFileDialog1.DefaultExt = ext;
        saveFileDialog1.Filter = filter;
        // FilterIndex is 1-based, so 2 preselects the filter's second pair.
        saveFileDialog1.FilterIndex = 2;
        saveFileDialog1.RestoreDirectory = true;

        // fileName stays null unless the user confirms.
        if (saveFileDialog1.ShowDialog() == true)
        {
            fileName = saveFileDialog1.FileName;
        } else
        {
            fileName = null;
        }
    }

}
