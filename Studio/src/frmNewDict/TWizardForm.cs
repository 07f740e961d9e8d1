using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using WizardControl;

namespace frmNewDict
{
    /// <summary>
    /// New dictionary wizard: name and folder, column titles (seen in the preview grid), author
    /// details. NewDS is built from Default.xsd beside the program; on Finish its table 1 holds
    /// the author row and the main form writes the files.
    /// </summary>
    public class TWizardForm : Form
    {
        public TextBox editDictName;
        public C1TrueDBGrid PreviewGrid;
        public DataSet NewDS;
        private RadioButton btnRadioCommon, btnRadioUser;
        private TextBox editFirstColumn, editSecondColumn, editAuthorName, editAuthorMail, editAuthorURL, memoDescription;
        private Wizard NewDictWizard;
        private WizardPage pageName, pageColumns, pageAuthor;

        public TWizardForm()
        {
            NewDS = new DataSet();
            NewDS.ReadXmlSchema(Path.Combine(frmMain.Unit.MyPath, "Default.xsd"));
            NewDictWizard = new Wizard { Dock = DockStyle.Fill, Title = "New Dictionary", WelcomeText = "This wizard creates a new, empty dictionary. You choose its name and folder, the titles of its columns and the author details." };
            pageName = new WizardPage { Heading = "Name and Location", Description = "Enter the name of the dictionary and choose where to keep it." };
            editDictName = new TextBox { Location = new Point(24, 40), Size = new Size(300, 21) };
            btnRadioUser = new RadioButton { Text = "My dictionaries (only for me)", Location = new Point(24, 76), Size = new Size(300, 20), Checked = true };
            btnRadioCommon = new RadioButton { Text = "Common dictionaries (for all users)", Location = new Point(24, 100), Size = new Size(300, 20) };
            pageName.Controls.AddRange(new Control[] { Caption("Dictionary name:", 24), editDictName, btnRadioUser, btnRadioCommon });
            pageColumns = new WizardPage { Heading = "Columns", Description = "Enter the titles of the two columns of the dictionary." };
            editFirstColumn = new TextBox { Text = "Word", Location = new Point(24, 40), Size = new Size(140, 21) };
            editSecondColumn = new TextBox { Text = "Translation", Location = new Point(184, 40), Size = new Size(140, 21) };
            PreviewGrid = new C1TrueDBGrid { Location = new Point(24, 72), Size = new Size(300, 100), AllowUpdate = false, AllowAddNew = false, AllowDelete = false };
            PreviewGrid.DataSource = NewDS.Tables[0].DefaultView;
            // Only the word columns are shown; the definition and annotation columns have their own editors.
            while (PreviewGrid.Columns.Count > 2)
                PreviewGrid.Columns.RemoveAt(2);
            editFirstColumn.TextChanged += (s, e) => PreviewGrid.Columns[0].Caption = editFirstColumn.Text;
            editSecondColumn.TextChanged += (s, e) => PreviewGrid.Columns[1].Caption = editSecondColumn.Text;
            PreviewGrid.Columns[0].Caption = editFirstColumn.Text;
            PreviewGrid.Columns[1].Caption = editSecondColumn.Text;
            pageColumns.Controls.AddRange(new Control[] { Caption("First column:", 24), Caption("Second column:", 184), editFirstColumn, editSecondColumn, PreviewGrid });
            pageAuthor = new WizardPage { Heading = "Author", Description = "Enter the details shown in the dictionary's properties." };
            editAuthorName = Field("Author name:", 24, pageAuthor);
            editAuthorMail = Field("E-mail:", 52, pageAuthor);
            editAuthorURL = Field("Web site:", 80, pageAuthor);
            memoDescription = Field("Description:", 108, pageAuthor);
            memoDescription.Multiline = true;
            memoDescription.Height = 60;
            NewDictWizard.Controls.AddRange(new Control[] { pageName, pageColumns, pageAuthor });
            NewDictWizard.ValidatePage += new Wizard.ValidatePageEventHandler(NewDictWizard_ValidatePage);
            NewDictWizard.BeforeSummaryPageDisplayed += new Wizard.BeforeSummaryPageDisplayedEventHandler(NewDictWizard_BeforeSummaryPageDisplayed);
            Controls.Add(NewDictWizard);
            ClientSize = new Size(497, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "New Dictionary Wizard";
        }

        static Label Caption(string text, int left)
        {
            return new Label { Text = text, Location = new Point(left, 20), Size = new Size(140, 16) };
        }

        static TextBox Field(string text, int top, WizardPage page)
        {
            TextBox box = new TextBox { Location = new Point(120, top), Size = new Size(300, 21) };
            page.Controls.Add(new Label { Text = text, Location = new Point(24, top + 3), Size = new Size(96, 16) });
            page.Controls.Add(box);
            return box;
        }

        /// <summary>The folder chosen on the first page, without a trailing separator.</summary>
        public string GetDirectory()
        {
            return btnRadioCommon.Checked ? frmMain.Unit.CommonDictPath : frmMain.Unit.UserDictPath;
        }

        private void NewDictWizard_ValidatePage(object sender, WizardPageValidateEventArgs e)
        {
            if (e.Page != pageName) return;
            string name = editDictName.Text.Trim();
            if (name == "" || name.IndexOfAny(@"\/:*?""<>|".ToCharArray()) >= 0)
            {
                frmMsgBox.Unit.ShowMessage(0, Text, "Invalid dictionary name", "Please enter a name that can be used as a file name.", 0);
                e.Valid = false;
            }
            else if (File.Exists(Path.Combine(GetDirectory(), name + ".dictionary")))
            {
                frmMsgBox.Unit.ShowMessage(0, Text, "Dictionary already exists", "A dictionary named " + Borland.Vcl.SysUtils.Unit.QuotedStr(name) + " already exists in this folder. Please choose another name.", 0);
                e.Valid = false;
            }
            else editDictName.Text = name;
        }

        private void NewDictWizard_BeforeSummaryPageDisplayed(object sender, WizardPageSummaryEventArgs e)
        {
            e.AddNameValuePair("Name", editDictName.Text);
            e.AddNameValuePair("Folder", GetDirectory());
            e.AddNameValuePair("Columns", editFirstColumn.Text + ", " + editSecondColumn.Text);
            e.AddNameValuePair("Author", editAuthorName.Text);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                DataRow row = NewDS.Tables[1].NewRow();
                row["AuthorName"] = editAuthorName.Text;
                row["AuthorEmail"] = editAuthorMail.Text;
                row["AuthorURL"] = editAuthorURL.Text;
                row["TableDescription"] = memoDescription.Text;
                NewDS.Tables[1].Rows.Add(row);
            }
            base.OnClosing(e);
        }
    }
}
