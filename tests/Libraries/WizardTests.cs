using System.Windows.Forms;
using WizardControl;
using Xunit;

namespace Tests.Libraries
{
    public class WizardTests
    {
        [Fact]
        public void WizardStepsNextAndBackToSummaryAndFinishes()
        {
            using (var form = new Form())
            {
                var wizard = new Wizard { CloseForm = false };
                var p1 = new WizardPage { Heading = "One" };
                var p2 = new WizardPage { Heading = "Two" };
                wizard.Controls.Add(p1);
                wizard.Controls.Add(p2);
                form.Controls.Add(wizard);
                int finished = 0, summaries = 0;
                wizard.Finished += (s, e) => finished++;
                wizard.BeforeSummaryPageDisplayed += (s, e) => { summaries++; e.AddNameValuePair("Name", "Value"); };
                form.Show();

                Assert.Null(wizard.CurrentPage);            // welcome screen
                wizard.NextButton.PerformClick();
                Assert.Same(p1, wizard.CurrentPage);
                Assert.True(p1.Visible);
                wizard.NextButton.PerformClick();
                Assert.Same(p2, wizard.CurrentPage);
                wizard.BackButton.PerformClick();
                Assert.Same(p1, wizard.CurrentPage);
                wizard.NextButton.PerformClick();
                wizard.NextButton.PerformClick();
                Assert.Null(wizard.CurrentPage);            // summary
                Assert.Equal(1, summaries);
                Assert.Equal(wizard.FinishText, wizard.NextButton.Text);
                wizard.BackButton.PerformClick();
                Assert.Same(p2, wizard.CurrentPage);
                wizard.NextButton.PerformClick();
                wizard.NextButton.PerformClick();
                Assert.Equal(1, finished);
            }
        }

        [Fact]
        public void ValidatePageStopsAnInvalidPage()
        {
            using (var form = new Form())
            {
                var wizard = new Wizard();
                var p1 = new WizardPage();
                wizard.Controls.Add(p1);
                wizard.Controls.Add(new WizardPage());
                form.Controls.Add(wizard);
                wizard.ValidatePage += (s, e) => e.Valid = false;
                form.Show();
                wizard.NextButton.PerformClick();
                wizard.NextButton.PerformClick();
                Assert.Same(p1, wizard.CurrentPage);
                Assert.Throws<System.ArgumentException>(() => wizard.Controls.Add(new Button()));
            }
        }
    }
}
