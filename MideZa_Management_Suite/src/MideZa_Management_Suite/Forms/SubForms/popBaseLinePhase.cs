/*
 * A dialog for four baseline settings: it loads sessions, samples, login interval and sample
 * interval from the active test setup scenario, and on OK copies the edited values into public int
 * fields that the caller reads after the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using Login.Libraries.VSIRoamingData;

namespace MideZa_Management_Suite.Forms.SubForms
{
    public partial class popBaseLinePhase : Form
    {
        public popBaseLinePhase()
        {
            InitializeComponent();
            // NumericUpDown throws ArgumentOutOfRangeException when a stored value lies outside
            // its range; the designer sets a minimum of 1 for all four, a maximum of 30 samples
            // and 9999999 for both intervals, and sessions keep the control's default maximum of
            // 100.
            nudInterval.Value = DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineInterval;
            nudSessions.Value = DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSessions;
            nudSamples.Value = DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaseLineSamples;
            nudSampleInterval.Value = DataManager.Instance.ActiveDataSet.TestSetupScenario.iBaselineSampleInterval;

            this.Text = DataManager.Instance.ActiveDataSet.MLT.UpdateText(this.Text);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblBaseLineLoginInterval, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblBaseLineSessions, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblBaseLineSamples, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblBaselineSampleInterval, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnPopBaseLineOk, this);
            DataManager.Instance.ActiveDataSet.MLT.UpdateElement(btnPopBaseLineCancel, this);

            // The fields are filled here too, so after Cancel they still hold the scenario values
            // rather than the designer's 0.
            baseLineInterval = (int)nudInterval.Value;
            baseLineSessions = (int)nudSessions.Value;
            baseLineSamples = (int)nudSamples.Value;
            baselineSampleInterval = (int)nudSampleInterval.Value;
        }

        private void btnPopBaseLineOk_Click(object sender, EventArgs e)
        {
            // Nothing is written back to the scenario here; the caller gets the edited values only
            // through these fields.
            baseLineInterval = (int)nudInterval.Value;
            baseLineSessions = (int)nudSessions.Value;
            baseLineSamples = (int)nudSamples.Value;
            baselineSampleInterval = (int)nudSampleInterval.Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnPopBaseLineCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
