using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WizardControl;
using Xunit;

namespace Tests.Studio
{
	// The Studio's own dialogs, behind the start-up checks: MyPath and the dictionary folders are
	// set as Studio.Unit.Studio() and the main form set them, pointing at a temporary folder.
	public class DialogTests
	{
		// Where Studio.csproj ships Default.xsd and Edition.ini (beside the program).
		static string DataDir() => Path.GetDirectoryName(new Uri(typeof(frmMain.TMainForm).Assembly.CodeBase).LocalPath);

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "studio-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			frmMain.Unit.MyPath = DataDir();
			frmMain.Unit.UserDictPath = frmMain.Unit.CommonDictPath = dir;
			return dir;
		}

		// Runs action on the first idle pass of a message loop that shows a T.
		static void WhenShown<T>(Action<T> action) where T : Form
		{
			EventHandler idle = null;
			idle = (s, e) =>
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null) return;
				Application.Idle -= idle;
				action(form);
			};
			Application.Idle += idle;
		}

		[Theory]
		[InlineData(true, DialogResult.OK)]
		[InlineData(false, DialogResult.Cancel)]
		public void QuestionAnswersWithTheButtonPressed(bool yes, DialogResult expected)
		{
			string shownText = null;
			Form shown = null;
			WhenShown<frmMsgBox.MessageBoxForm>(box =>
			{
				shown = box;
				shownText = box.Text + "|" + box.Button2.Text + "|" + box.Button1.Text + "|" + box.imgQuestion.Visible;
				(yes ? box.Button2 : box.Button1).PerformClick();
			});
			Assert.Equal(expected, frmMsgBox.Unit.ShowMessage(2, "Studio", "Created", "Edit it now?", 0));
			shown.Dispose();
			Assert.Equal("Studio|&Yes|&No|True", shownText);
		}

		[Fact]
		public void NewDictionaryWizardBuildsTheSchemaTablesAndTheAuthorRow()
		{
			string dir = TempDir();
			using (frmNewDict.TWizardForm form = new frmNewDict.TWizardForm())
			{
				form.editDictName.Text = " Spanish ";
				Wizard wizard = form.Controls.OfType<Wizard>().Single();
				string[] pages = new string[5];
				WhenShown<frmNewDict.TWizardForm>(shown =>
				{
					for (int i = 0; i < 5; i++)
					{
						pages[i] = wizard.CurrentPage?.Heading;
						if (i == 3) wizard.CurrentPage.Controls.OfType<TextBox>().First().Text = "Ana";
						wizard.NextButton.PerformClick();
					}
				});
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				Assert.Equal(new[] { null, "Name and Location", "Columns", "Author", null }, pages);
				Assert.Equal("Spanish", form.editDictName.Text);
				Assert.Equal(dir, form.GetDirectory());
				Assert.Equal(new[] { "a", "b", "c", "d" }, form.NewDS.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
				Assert.Equal(typeof(byte[]), form.NewDS.Tables[0].Columns["c"].DataType);
				Assert.Equal("Ana", form.NewDS.Tables[1].Rows.Cast<DataRow>().Single()["AuthorName"]);
				Assert.Equal(new[] { "Word", "Translation" }, form.PreviewGrid.Columns.Select(c => c.Caption));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void NewDictionaryWizardKeepsAnExistingNameOnItsPage()
		{
			string dir = TempDir();
			File.WriteAllText(Path.Combine(dir, "Spanish.dictionary"), "");
			using (frmNewDict.TWizardForm form = new frmNewDict.TWizardForm())
			{
				form.editDictName.Text = "Spanish";
				Wizard wizard = form.Controls.OfType<Wizard>().Single();
				string refused = null, page = null;
				Form refusal = null;
				WhenShown<frmNewDict.TWizardForm>(shown =>
				{
					WhenShown<frmMsgBox.MessageBoxForm>(box =>
					{
						refused = box.lblInfo2.Text;
						box.Button1.PerformClick();
						refusal = box;
					});
					wizard.NextButton.PerformClick();
					wizard.NextButton.PerformClick();
					page = wizard.CurrentPage.Heading;
					form.Close();
				});
				form.ShowDialog();
				refusal.Dispose();
				Assert.Equal("Dictionary already exists", refused);
				Assert.Equal("Name and Location", page);
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void LookOptionsReportWhatChanged()
		{
			string dir = TempDir();
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(Path.Combine(DataDir(), "Default.xsd"));
			ds.Tables[0].Rows.Add("house", "maison", null, null);
			ds.Tables[1].Rows.Add("Ana", "ana@example.org", "", "Words");
			frmMain.Unit.DictTable = ds.Tables[0];
			frmMain.Unit.CurrDict = Path.Combine(dir, "French.dictionary");
			using (frmDisplayOptions.TDisplayOptions options = new frmDisplayOptions.TDisplayOptions())
			{
				options.Show();
				Assert.Equal("Ana", options.editAuthorName.Text);
				Assert.False(options.StyleModified || options.PropsModified);
				options.Controls.OfType<ListBox>().Single().SelectedIndex = 2;
				Assert.True(options.StyleModified);
				Assert.False(options.PropsModified);
				Assert.Equal(System.Drawing.Color.AliceBlue, options.PreviewGrid.Style.BackColor);
				options.memoDescription.Text = "Everyday words";
				Assert.True(options.PropsModified);
			}
			Directory.Delete(dir, true);
		}

		// The options page lists these names (TOptionsForm.comboHotKey) and finds the stored key by its name.
		[Fact]
		public void HotkeyNamesReadBackAsTheSameKey()
		{
			foreach (string name in new[] { "F2", "Back", "Enter", "Del", "Ins", "PgUp", "PgDn", "End" })
				Assert.Equal(name, frmOptions.Unit.GetStringFromKey(frmOptions.Unit.GetKeyFromString(name)));
		}
	}
}
