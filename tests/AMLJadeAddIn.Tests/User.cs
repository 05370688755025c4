using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AMLJadeAddIn.Tests
{
	/// <summary>
	/// Answers the windows the add-in shows, as a user would, while it is in use: reads and
	/// confirms each message box, and in the folder dialog chooses Folder, or cancels when it is
	/// null. Shown lists the messages in turn, with the folder dialog's title.
	/// </summary>
	public sealed class User : IDisposable
	{
		public readonly List<string> Shown = new List<string>();
		public string Folder;
		private readonly Timer timer = new Timer { Interval = 50 };
		private readonly HashSet<Form> answered = new HashSet<Form>();

		public User()
		{
			timer.Tick += delegate { Answer(); };
			timer.Start();
		}

		private void Answer()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (!form.Visible || !answered.Add(form))
					continue;
				FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				FieldInfo owner = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
				if (message != null)
					Shown.Add((string)message.GetValue(form));
				else
				{
					Shown.Add(form.Text);
					if (Folder != null)
						((FolderBrowserDialog)owner.GetValue(form)).SelectedPath = Folder;
				}
				form.Controls.OfType<Button>().First(b => b.Text == (Folder == null && message == null ? "Cancel" : "OK")).PerformClick();
			}
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
