namespace Ixvonix.Client.AppPages_ZD
{
    partial class ZD_SelectWorkZone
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
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblBB = new System.Windows.Forms.Label();
            this.cbBB = new System.Windows.Forms.ComboBox();
            this.lblZYR = new System.Windows.Forms.Label();
            this.cbZYR = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(12, 15);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(29, 12);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "日期";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "yyyy-MM-dd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(59, 11);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(121, 21);
            this.dtpDate.TabIndex = 1;
            // 
            // lblBB
            // 
            this.lblBB.AutoSize = true;
            this.lblBB.Location = new System.Drawing.Point(12, 42);
            this.lblBB.Name = "lblBB";
            this.lblBB.Size = new System.Drawing.Size(29, 12);
            this.lblBB.TabIndex = 2;
            this.lblBB.Text = "班次";
            // 
            // cbBB
            // 
            this.cbBB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBB.FormattingEnabled = true;
            this.cbBB.Location = new System.Drawing.Point(59, 38);
            this.cbBB.Name = "cbBB";
            this.cbBB.Size = new System.Drawing.Size(121, 20);
            this.cbBB.TabIndex = 3;
            // 
            // lblZYR
            // 
            this.lblZYR.AutoSize = true;
            this.lblZYR.Location = new System.Drawing.Point(12, 69);
            this.lblZYR.Name = "lblZYR";
            this.lblZYR.Size = new System.Drawing.Size(41, 12);
            this.lblZYR.TabIndex = 4;
            this.lblZYR.Text = "值班员";
            // 
            // cbZYR
            // 
            this.cbZYR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZYR.FormattingEnabled = true;
            this.cbZYR.Location = new System.Drawing.Point(59, 65);
            this.cbZYR.Name = "cbZYR";
            this.cbZYR.Size = new System.Drawing.Size(121, 20);
            this.cbZYR.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(24, 97);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(105, 97);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ZD_SelectWorkZone
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(194, 132);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbZYR);
            this.Controls.Add(this.lblZYR);
            this.Controls.Add(this.cbBB);
            this.Controls.Add(this.lblBB);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ZD_SelectWorkZone";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "选择工作区";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblBB;
        private System.Windows.Forms.ComboBox cbBB;
        private System.Windows.Forms.Label lblZYR;
        private System.Windows.Forms.ComboBox cbZYR;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
