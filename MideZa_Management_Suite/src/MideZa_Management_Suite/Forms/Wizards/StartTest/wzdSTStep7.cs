/*
 * Final wizard step: it shows a localized completion text and, when loaded, marks the wizard as
 * done and keeps Next disabled.
 */
using Login.ControlLibrary.Controls;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.VSIRoamingData;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MideZa_Management_Suite.Forms.Wizards.StartTest
{
   public class wzdSTStep7 : WizardForm
   {
      #region R e g i o n   V a r i a b l e s

      private IContainer components = null;
      public frmWizard parentForm;    

      #endregion R e g i o n   V a r i a b l e s

      #region R e g i o n   C o n s t r u c t o r s 

      public wzdSTStep7()
      {
         InitializeComponent();

         // Replaces the label's designer placeholder text with text from the active language
         // table.
         DataManager.Instance.ActiveDataSet.MLT.UpdateElement(lblStartTestDone, this);
      }
      #endregion R e g i o n   C o n s t r u c t o r s

      #region R e g i o n   E v e n t   H a n d l e r s

      private void wzdSTStep6_WizardStepLoaded(object sender)
      {
         // The step sits two control levels below the wizard form.
         parentForm = (frmWizard)Parent.Parent;
         parentForm.StepDone();  
         // DisableNext runs after StepDone, so Next ends up disabled on this step.
         parentForm.DisableNext(); 
      }

      #endregion R e g i o n   E v e n t   H a n d l e r s

      #region R e g i o n   G e n e r a t e d   C o d e

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.lblStartTestDone = new Login.ControlLibrary.Controls.FormattedLabel();
            this.SuspendLayout();
            // 
            // lblStartTestDone
            // 
            this.lblStartTestDone.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblStartTestDone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblStartTestDone.Location = new System.Drawing.Point(9, 14);
            this.lblStartTestDone.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblStartTestDone.Name = "lblStartTestDone";
            this.lblStartTestDone.Size = new System.Drawing.Size(495, 175);
            this.lblStartTestDone.TabIndex = 0;
            this.lblStartTestDone.Text = "lblStartTestDone";
            // 
            // wzdSTStep7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(513, 355);
            this.Controls.Add(this.lblStartTestDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wzdSTStep7";
            this.Text = "wzdSTStep5";
            this.WizardStepLoaded += new Login.ControlLibrary.Controls.WizardForm.WizardStepLoadedHandler(this.wzdSTStep6_WizardStepLoaded);
            this.ResumeLayout(false);

      }

      #endregion R e g i o n   G e n e r a t e d   C o d e

      private FormattedLabel lblStartTestDone;

   }
}
