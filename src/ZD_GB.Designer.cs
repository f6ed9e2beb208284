namespace Ixvonix.Client.AppPages_ZD
{
    partial class ZD_GB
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
            this.lvGB = new System.Windows.Forms.ListView();
            this.chDF = new System.Windows.Forms.ColumnHeader();
            this.chCC = new System.Windows.Forms.ColumnHeader();
            this.chGD = new System.Windows.Forms.ColumnHeader();
            this.lblCL = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvGB
            // 
            this.lvGB.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDF,
            this.chCC,
            this.chGD});
            this.lvGB.FullRowSelect = true;
            this.lvGB.Location = new System.Drawing.Point(12, 12);
            this.lvGB.Name = "lvGB";
            this.lvGB.Size = new System.Drawing.Size(330, 240);
            this.lvGB.TabIndex = 0;
            this.lvGB.UseCompatibleStateImageBehavior = false;
            this.lvGB.View = System.Windows.Forms.View.Details;
            // 
            // chDF
            // 
            this.chDF.Text = "到发";
            this.chDF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chCC
            // 
            this.chCC.Text = "车次";
            this.chCC.Width = 100;
            // 
            // chGD
            // 
            this.chGD.Text = "股道";
            this.chGD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chGD.Width = 100;
            // 
            // lblCL
            // 
            this.lblCL.Location = new System.Drawing.Point(12, 260);
            this.lblCL.Name = "lblCL";
            this.lblCL.Size = new System.Drawing.Size(330, 36);
            this.lblCL.TabIndex = 1;
            this.lblCL.Text = "结束车辆数：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 302);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(267, 302);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "放弃";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ZD_GB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 337);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCL);
            this.Controls.Add(this.lvGB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ZD_GB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过表";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvGB;
        private System.Windows.Forms.ColumnHeader chDF;
        private System.Windows.Forms.ColumnHeader chCC;
        private System.Windows.Forms.ColumnHeader chGD;
        private System.Windows.Forms.Label lblCL;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
