/*
 * Welcome page of the start-test wizard. When shown, it finds the hosting wizard and passes it the
 * "DontShowWelcomeScreen" text together with the stored skipWelcomeScreen value through
 * EnableCheckbox. It then lists any validation errors and warnings as coloured labels under the
 * welcome text. Next is allowed only when there are no errors. ValidateInputConditions re-runs the
 * validators and is stricter, failing on warnings too.
 */
using System.Windows.Forms;
using Login.Libraries.VSIRoamingData;
using Login.StartTest.Validation;
using Login.Validation;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
    public partial class wzdSTStep0 : Login.ControlLibrary.Controls.WizardForm
    {
        public frmWizard parentForm;
        readonly ValidationManager inputValidation = new ValidationManager(false);

        public wzdSTStep0()
        {
            InitializeComponent();
        }

        private void wzdTSStep1_Shown(object sender, System.EventArgs e)
        {
            #region Disable next button
            // The step form sits inside a container of the frmWizard, so the wizard is two parents
            // up; the cast throws if the hierarchy differs.
            parentForm = (frmWizard)Parent.Parent;
            parentForm.EnableCheckbox(DataManager.Instance.ActiveDataSet.MLT.UpdateText("DontShowWelcomeScreen"), DataManager.Instance.ActiveDataSet.WizardStartTest.skipWelcomeScreen);
            ShowErrorsAndWarnings();
            // Warnings alone do not block Next here; only errors call StepNotDone.
            if (!inputValidation.IsErrors)
            {
                parentForm.StepDone();
            }
            else
            {
                parentForm.StepNotDone();
            }
            #endregion
        }


        /// <summary>
        /// Runs every validator again and returns true only when there are neither errors nor
        /// warnings.
        /// </summary>
        public bool ValidateInputConditions()
        {
            inputValidation.ValidateAll();
            return !inputValidation.IsErrors && !inputValidation.IsWarnings;

        }

        private void ShowErrorsAndWarnings()
        {
            SuspendLayout();
            // The counter i runs on from errors into warnings, so label names stay unique. For
            // example, two errors and one warning give error1 at y 70, error2 at y 90 and warning3
            // at y 110, below the welcome text, which ends at y 54.
            int i = 0;
            int locationY = 50;

            if (inputValidation.IsErrors)
            {
                foreach (IValidator error in inputValidation.Errors)
                {
                    i++;
                    locationY += 20;
                    AddError(error.Message, i, locationY);
                }
            }
            if (inputValidation.IsWarnings)
            {
                foreach (IValidator warning in inputValidation.Warnings)
                {
                    i++;
                    locationY += 20;
                    AddWarning(warning.Message, i, locationY);

                }
            }
            // Layout is suspended while labels are added and performed once at the end.
            ResumeLayout(false);
            PerformLayout();

        }

        private void AddError(string errorText, int i, int locationY)
        {
            // TabIndex i+5 keeps the added labels after the designer's labels (2 and 3); errors
            // are red, warnings sandy brown.
            Label lblError = new Label
            {
                AutoSize = true,
                Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                ForeColor = System.Drawing.Color.Red,
                Location = new System.Drawing.Point(15, locationY),
                Name = "error" + i,
                Size = new System.Drawing.Size(174, 13),
                TabIndex = i + 5,
                Text = errorText
            };
            Controls.Add(lblError);
        }

        private void AddWarning(string warningText, int i, int locationY)
        {
            Label lblWarning = new Label
            {
                AutoSize = true,
                Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                ForeColor = System.Drawing.Color.SandyBrown,
                Location = new System.Drawing.Point(15, locationY),
                Name = "warning" + i,
                Size = new System.Drawing.Size(174, 13),
                TabIndex = i + 5,
                Text = warningText
            };
            Controls.Add(lblWarning);
        }
    }
}
