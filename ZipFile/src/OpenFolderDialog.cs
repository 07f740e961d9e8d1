using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZipFile
{
	/// <summary>
	/// OpenFolderDialog is used to help create a file dialog.
	/// </summary>
	public class OpenFolderDialog:FolderNameEditor
	{
		/// <summary>
		/// The nested FolderBrowser is only reachable by deriving from FolderNameEditor, which is
		/// why this class inherits it rather than wrapping it.
		/// </summary>
		private FolderNameEditor.FolderBrowser m_frmBrowser;
		// Mono does not implement FolderBrowser.ShowDialog: there the public FolderBrowserDialog is shown.
		private FolderBrowserDialog m_dlgMono;
		/// <summary>
		/// a constructor that creates the objec
		/// used to help select directory to zip.
		/// </summary>
		public OpenFolderDialog():base()
		{
			m_frmBrowser = new FolderNameEditor.FolderBrowser();
		}

		/// <summary>
		/// Gets the path that the user chose from the folder dialog
		/// </summary>
		public string Path
		{	
			get
			{
				// Read this only after ShowDialog returns OK.
				return m_dlgMono != null ? m_dlgMono.SelectedPath : m_frmBrowser.DirectoryPath;
			}
		}

		/// <summary>
		/// displays the folder dialog
		/// </summary>
		/// <param name="Title">sets the title on the top of the dialog</param>
		/// <returns>DialogResult of what the user did with the dialog.</returns>
		public DialogResult ShowDialog(string Title)
		{
			// RestrictToFilesystem lets the user pick any drive or folder on the file system.
			m_frmBrowser.Style = FolderNameEditor.FolderBrowserStyles.RestrictToFilesystem;
			m_frmBrowser.Description = Title;
			if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
			{
				m_dlgMono = new FolderBrowserDialog();
				m_dlgMono.Description = Title;
				return m_dlgMono.ShowDialog();
			}
			return m_frmBrowser.ShowDialog();
		}
	}
}
