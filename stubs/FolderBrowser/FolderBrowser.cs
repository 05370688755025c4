// Stand-in for the wrapper of the Windows shell's folder dialog that the add-in uses: only the
// members the add-in calls, handing on to Windows Forms' FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace AMLGenerator
{
	[Flags]
	public enum BrowseFlags
	{
		ShowStatusText = 0x4,
		EditBox = 0x10,
		NewDialogStyle = 0x40
	}

	public class FolderBrowser
	{
		public string Title = "";
		public BrowseFlags Flags;
		public string DirectoryPath = "";

		public DialogResult ShowDialog()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = Title;
				dialog.ShowNewFolderButton = (Flags & BrowseFlags.NewDialogStyle) != 0;
				DialogResult result = dialog.ShowDialog();
				DirectoryPath = dialog.SelectedPath;
				return result;
			}
		}
	}
}
