using System.Windows.Forms;
using DALMEMEX.Forms;
using Xunit;

namespace Tests.DalmemexControls
{
    public class WizardFormTests
    {
        [Fact]
        public void WizardFormStepsNextAndBackAndSwitchesToTabbedMode()
        {
            using (var wizard = new Wizard())
            {
                for (int i = 0; i < 3; i++)
                    wizard.WizardPages.TabPages.Add(new TabPage("Page " + i));
                wizard.WizardPages.SelectedIndex = 0;
                wizard.Show();
                int tabsHidden = wizard.WizardPages.SelectedTab.Top;

                wizard.NextButton.PerformClick();
                Assert.Equal(1, wizard.WizardPages.SelectedIndex);
                Assert.True(wizard.BackButton.Enabled);
                wizard.NextButton.PerformClick();
                Assert.Equal("Finish", wizard.NextButton.Text);
                wizard.BackButton.PerformClick();
                wizard.BackButton.PerformClick();
                Assert.Equal(0, wizard.WizardPages.SelectedIndex);
                Assert.False(wizard.BackButton.Enabled);
                Assert.Equal("&Next >", wizard.NextButton.Text);

                wizard.SetWizardMode(false);
                Assert.True(wizard.OKBtn.Enabled);
                Assert.Equal(0, wizard.TitlePanel.Height);
                Assert.True(wizard.WizardPages.SelectedTab.Top > tabsHidden);
                wizard.SetWizardMode(true);
                Assert.False(wizard.OKBtn.Enabled);
                Assert.Equal(tabsHidden, wizard.WizardPages.SelectedTab.Top);

                wizard.NextButton.PerformClick();
                wizard.NextButton.PerformClick();
                wizard.NextButton.PerformClick();
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
        }
    }
}
