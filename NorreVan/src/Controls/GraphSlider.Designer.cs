namespace NorreVan.Controls
{
    partial class GraphSlider
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSliderName = new System.Windows.Forms.Label();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.cbLinkSlider = new System.Windows.Forms.CheckBox();
            this.btnIncrease = new BorderlessButton();
            this.btnDecrease = new BorderlessButton();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 235F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.lblSliderName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.trackBar, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbLinkSlider, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnIncrease, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDecrease, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbValue, 5, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(639, 37);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblSliderName
            // 
            this.lblSliderName.AutoSize = true;
            this.lblSliderName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSliderName.Location = new System.Drawing.Point(23, 0);
            this.lblSliderName.Name = "lblSliderName";
            this.lblSliderName.Size = new System.Drawing.Size(229, 37);
            this.lblSliderName.TabIndex = 0;
            this.lblSliderName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trackBar
            // 
            this.trackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar.Location = new System.Drawing.Point(278, 3);
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(232, 31);
            this.trackBar.TabIndex = 1;
            this.trackBar.TickFrequency = 50;
            // 
            // cbLinkSlider
            // 
            this.cbLinkSlider.AutoSize = true;
            this.cbLinkSlider.Location = new System.Drawing.Point(3, 3);
            this.cbLinkSlider.Name = "cbLinkSlider";
            this.cbLinkSlider.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.cbLinkSlider.Size = new System.Drawing.Size(14, 23);
            this.cbLinkSlider.TabIndex = 3;
            this.cbLinkSlider.Text = "checkBox1";
            this.cbLinkSlider.UseVisualStyleBackColor = true;
            this.cbLinkSlider.CheckedChanged += new System.EventHandler(this.cbLinkSlider_CheckedChanged);
            // 
            // btnIncrease
            // 
            this.btnIncrease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIncrease.Location = new System.Drawing.Point(516, 5);
            this.btnIncrease.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.btnIncrease.Name = "btnIncrease";
            this.btnIncrease.Size = new System.Drawing.Size(14, 23);
            this.btnIncrease.TabIndex = 4;
            this.btnIncrease.Text = "+";
            this.btnIncrease.UseVisualStyleBackColor = true;
            this.btnIncrease.Click += new System.EventHandler(this.IncreaseDecreaseButton_click);
            this.btnIncrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IncreaseDecrease_mouseDown);
            this.btnIncrease.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IncreaseDecrease_mouseUp);
            // 
            // btnDecrease
            // 
            this.btnDecrease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDecrease.Location = new System.Drawing.Point(258, 5);
            this.btnDecrease.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.btnDecrease.Name = "btnDecrease";
            this.btnDecrease.Size = new System.Drawing.Size(14, 23);
            this.btnDecrease.TabIndex = 5;
            this.btnDecrease.Text = "-";
            this.btnDecrease.UseVisualStyleBackColor = true;
            this.btnDecrease.Click += new System.EventHandler(this.IncreaseDecreaseButton_click);
            this.btnDecrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IncreaseDecrease_mouseDown);
            this.btnDecrease.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IncreaseDecrease_mouseUp);
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(536, 8);
            this.tbValue.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.tbValue.Name = "tbValue";
            this.tbValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbValue.Size = new System.Drawing.Size(96, 20);
            this.tbValue.TabIndex = 6;
            this.tbValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbValue.TextChanged += new System.EventHandler(this.tbValue_TextChanged);
            // 
            // GraphSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GraphSlider";
            this.Size = new System.Drawing.Size(639, 37);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblSliderName;
        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.CheckBox cbLinkSlider;
        private BorderlessButton btnIncrease;
        private BorderlessButton btnDecrease;
        private System.Windows.Forms.TextBox tbValue;
    }
}
