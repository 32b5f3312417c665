using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Xunit;

namespace ControlLibrary.Tests
{
    public class WizardTests
    {
        [Fact]
        public void StepsMoveForwardAndBackAndDisabledStepsIgnoreClicks()
        {
            WizardControl wizard = new WizardControl();
            // As frmWizard.AddStep adds them: header, display text, page, enabled, default.
            wizard.WizardSteps.Add(new WizardStep("Connection", "1. Connection", new WizardForm(), true, true));
            wizard.WizardSteps.Add(new WizardStep("Scenario", "2. Scenario", new WizardForm(), false, false));
            wizard.WizardSteps.Add(new WizardStep("Start", "3. Start", new WizardForm(), false, false));
            List<string> moves = new List<string>();
            wizard.WizardBeforeStepChanged += (s, from, to) => moves.Add(from + ">" + to);
            int changed = 0;
            wizard.WizardStepChanged += s => changed++;

            using (Form host = Ui.Show(new Size(250, 350), wizard))
            {
                // The default step becomes active at the first layout.
                Assert.Equal(1, wizard.ActiveStep);
                // The step labels are named Label1, Label2 and so on by their 1-based step number.
                Label label1 = (Label)wizard.Controls["Label1"];
                Assert.Equal("1. Connection", label1.Text);
                // The active step's label is white, and the others are not, as checked at the end.
                Assert.True(Ui.Same(Color.White, label1.ForeColor));

                // A click on a step that is not enabled does nothing.
                Ui.Raise(wizard.Controls["Label3"], "OnClick", System.EventArgs.Empty);
                Assert.Equal(1, wizard.ActiveStep);

                Assert.True(wizard.Next());
                Assert.True(wizard.Next());
                // Next returns false on the last step, and the wizard stays there.
                Assert.False(wizard.Next());
                Assert.Equal(3, wizard.ActiveStep);
                // Leaving a step enables it, so it can be clicked later.
                Assert.True(wizard.WizardSteps[1].Enabled);

                Assert.True(wizard.Previous());
                Assert.Equal(2, wizard.ActiveStep);
                // Step 1 can be clicked now because it was left earlier.
                Ui.Raise(wizard.Controls["Label1"], "OnClick", System.EventArgs.Empty);
                Assert.Equal(1, wizard.ActiveStep);
                Assert.False(wizard.Previous());

                // The first change comes from 0, before any step was active, and the click on the
                // disabled Label3 raised nothing.
                Assert.Equal(new[] { "0>1", "1>2", "2>3", "3>2", "2>1" }, moves);
                // WizardStepChanged fires once per move, the first activation included, which
                // makes five.
                Assert.Equal(5, changed);
                Assert.True(Ui.Same(Color.White, ((Label)wizard.Controls["Label1"]).ForeColor));
                Assert.False(Ui.Same(Color.White, ((Label)wizard.Controls["Label2"]).ForeColor));
            }
        }
    }
}
