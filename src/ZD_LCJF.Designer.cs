namespace Ixvonix.Client.AppPages_ZD
{
    partial class ZD_LCJF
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
            this.gbZD = new System.Windows.Forms.GroupBox();
            this.lvZD = new System.Windows.Forms.ListView();
            this.chDATACC = new System.Windows.Forms.ColumnHeader();
            this.chDATADF = new System.Windows.Forms.ColumnHeader();
            this.chDATAFX = new System.Windows.Forms.ColumnHeader();
            this.chDATAGD = new System.Windows.Forms.ColumnHeader();
            this.chDATASJ = new System.Windows.Forms.ColumnHeader();
            this.gbModify = new System.Windows.Forms.GroupBox();
            this.cbGD = new System.Windows.Forms.ComboBox();
            this.lblGD = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.cbFX = new System.Windows.Forms.ComboBox();
            this.cbDF = new System.Windows.Forms.ComboBox();
            this.lblFX = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblDF = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.tbCC = new System.Windows.Forms.TextBox();
            this.lblCC = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnNEW = new System.Windows.Forms.Button();
            this.btnDEL = new System.Windows.Forms.Button();
            this.gbCL = new System.Windows.Forms.GroupBox();
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.btnCLOK = new System.Windows.Forms.Button();
            this.gbZD.SuspendLayout();
            this.gbModify.SuspendLayout();
            this.gbCL.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbZD
            // 
            this.gbZD.Controls.Add(this.lvZD);
            this.gbZD.Location = new System.Drawing.Point(12, 12);
            this.gbZD.Name = "gbZD";
            this.gbZD.Size = new System.Drawing.Size(491, 623);
            this.gbZD.TabIndex = 2;
            this.gbZD.TabStop = false;
            this.gbZD.Text = "到发数据";
            // 
            // lvZD
            // 
            this.lvZD.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDATACC,
            this.chDATADF,
            this.chDATAFX,
            this.chDATAGD,
            this.chDATASJ});
            this.lvZD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvZD.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lvZD.FullRowSelect = true;
            this.lvZD.Location = new System.Drawing.Point(3, 17);
            this.lvZD.Name = "lvZD";
            this.lvZD.Size = new System.Drawing.Size(485, 603);
            this.lvZD.TabIndex = 0;
            this.lvZD.UseCompatibleStateImageBehavior = false;
            this.lvZD.View = System.Windows.Forms.View.Details;
            this.lvZD.ItemActivate += new System.EventHandler(this.lvZD_ItemActivate);
            this.lvZD.SelectedIndexChanged += new System.EventHandler(this.lvZD_SelectedIndexChanged);
            // 
            // chDATACC
            // 
            this.chDATACC.Text = "车次";
            // 
            // chDATADF
            // 
            this.chDATADF.Text = "到发";
            this.chDATADF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chDATAFX
            // 
            this.chDATAFX.Text = "方向";
            this.chDATAFX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chDATAFX.Width = 100;
            // 
            // chDATAGD
            // 
            this.chDATAGD.Text = "股道";
            this.chDATAGD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chDATAGD.Width = 100;
            // 
            // chDATASJ
            // 
            this.chDATASJ.Text = "时间";
            this.chDATASJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chDATASJ.Width = 120;
            // 
            // gbModify
            // 
            this.gbModify.Controls.Add(this.cbGD);
            this.gbModify.Controls.Add(this.lblGD);
            this.gbModify.Controls.Add(this.dtpTime);
            this.gbModify.Controls.Add(this.cbFX);
            this.gbModify.Controls.Add(this.cbDF);
            this.gbModify.Controls.Add(this.lblFX);
            this.gbModify.Controls.Add(this.btnSave);
            this.gbModify.Controls.Add(this.lblDF);
            this.gbModify.Controls.Add(this.lblDate);
            this.gbModify.Controls.Add(this.tbCC);
            this.gbModify.Controls.Add(this.lblCC);
            this.gbModify.Location = new System.Drawing.Point(513, 503);
            this.gbModify.Name = "gbModify";
            this.gbModify.Size = new System.Drawing.Size(409, 92);
            this.gbModify.TabIndex = 3;
            this.gbModify.TabStop = false;
            this.gbModify.Text = "修订";
            // 
            // cbGD
            // 
            this.cbGD.FormattingEnabled = true;
            this.cbGD.Location = new System.Drawing.Point(166, 18);
            this.cbGD.Name = "cbGD";
            this.cbGD.Size = new System.Drawing.Size(141, 20);
            this.cbGD.TabIndex = 11;
            // 
            // lblGD
            // 
            this.lblGD.AutoSize = true;
            this.lblGD.Location = new System.Drawing.Point(129, 21);
            this.lblGD.Name = "lblGD";
            this.lblGD.Size = new System.Drawing.Size(29, 12);
            this.lblGD.TabIndex = 10;
            this.lblGD.Text = "股道";
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(267, 55);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(136, 21);
            this.dtpTime.TabIndex = 9;
            // 
            // cbFX
            // 
            this.cbFX.FormattingEnabled = true;
            this.cbFX.Location = new System.Drawing.Point(131, 55);
            this.cbFX.Name = "cbFX";
            this.cbFX.Size = new System.Drawing.Size(95, 20);
            this.cbFX.TabIndex = 8;
            // 
            // cbDF
            // 
            this.cbDF.FormattingEnabled = true;
            this.cbDF.Items.AddRange(new object[] {
            "到",
            "发"});
            this.cbDF.Location = new System.Drawing.Point(42, 55);
            this.cbDF.Name = "cbDF";
            this.cbDF.Size = new System.Drawing.Size(48, 20);
            this.cbDF.TabIndex = 8;
            // 
            // lblFX
            // 
            this.lblFX.AutoSize = true;
            this.lblFX.Location = new System.Drawing.Point(96, 58);
            this.lblFX.Name = "lblFX";
            this.lblFX.Size = new System.Drawing.Size(29, 12);
            this.lblFX.TabIndex = 7;
            this.lblFX.Text = "方向";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(328, 16);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "确认";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblDF
            // 
            this.lblDF.AutoSize = true;
            this.lblDF.Location = new System.Drawing.Point(7, 60);
            this.lblDF.Name = "lblDF";
            this.lblDF.Size = new System.Drawing.Size(29, 12);
            this.lblDF.TabIndex = 4;
            this.lblDF.Text = "到发";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(232, 59);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(29, 12);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "时间";
            // 
            // tbCC
            // 
            this.tbCC.Location = new System.Drawing.Point(42, 17);
            this.tbCC.Name = "tbCC";
            this.tbCC.Size = new System.Drawing.Size(62, 21);
            this.tbCC.TabIndex = 1;
            this.tbCC.Text = "41007";
            // 
            // lblCC
            // 
            this.lblCC.AutoSize = true;
            this.lblCC.Location = new System.Drawing.Point(7, 21);
            this.lblCC.Name = "lblCC";
            this.lblCC.Size = new System.Drawing.Size(29, 12);
            this.lblCC.TabIndex = 0;
            this.lblCC.Text = "车次";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(843, 601);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "放弃";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(732, 601);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "保存";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnNEW
            // 
            this.btnNEW.Location = new System.Drawing.Point(518, 601);
            this.btnNEW.Name = "btnNEW";
            this.btnNEW.Size = new System.Drawing.Size(75, 23);
            this.btnNEW.TabIndex = 6;
            this.btnNEW.Text = "新建";
            this.btnNEW.UseVisualStyleBackColor = true;
            this.btnNEW.Click += new System.EventHandler(this.btnNEW_Click);
            // 
            // btnDEL
            // 
            this.btnDEL.Location = new System.Drawing.Point(625, 601);
            this.btnDEL.Name = "btnDEL";
            this.btnDEL.Size = new System.Drawing.Size(75, 23);
            this.btnDEL.TabIndex = 7;
            this.btnDEL.Text = "删除";
            this.btnDEL.UseVisualStyleBackColor = true;
            // 
            // gbCL
            // 
            this.gbCL.Controls.Add(this.btnCLOK);
            this.gbCL.Controls.Add(this.tlp);
            this.gbCL.Location = new System.Drawing.Point(513, 12);
            this.gbCL.Name = "gbCL";
            this.gbCL.Size = new System.Drawing.Size(409, 485);
            this.gbCL.TabIndex = 8;
            this.gbCL.TabStop = false;
            this.gbCL.Text = "车流";
            // 
            // tlp
            // 
            this.tlp.ColumnCount = 2;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.33333F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.66667F));
            this.tlp.Location = new System.Drawing.Point(9, 17);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 21;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp.Size = new System.Drawing.Size(394, 423);
            this.tlp.TabIndex = 0;
            // 
            // btnCLOK
            // 
            this.btnCLOK.Location = new System.Drawing.Point(175, 456);
            this.btnCLOK.Name = "btnCLOK";
            this.btnCLOK.Size = new System.Drawing.Size(75, 23);
            this.btnCLOK.TabIndex = 1;
            this.btnCLOK.Text = "确认";
            this.btnCLOK.UseVisualStyleBackColor = true;
            this.btnCLOK.Click += new System.EventHandler(this.btnCLOK_Click);
            // 
            // ZD_LCJF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 652);
            this.Controls.Add(this.gbCL);
            this.Controls.Add(this.btnDEL);
            this.Controls.Add(this.btnNEW);
            this.Controls.Add(this.gbModify);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbZD);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ZD_LCJF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "列车到发";
            this.gbZD.ResumeLayout(false);
            this.gbModify.ResumeLayout(false);
            this.gbModify.PerformLayout();
            this.gbCL.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbZD;
        private System.Windows.Forms.GroupBox gbModify;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.TextBox tbCC;
        private System.Windows.Forms.Label lblCC;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListView lvZD;
        private System.Windows.Forms.Label lblDF;
        private System.Windows.Forms.Button btnNEW;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblFX;
        private System.Windows.Forms.ComboBox cbFX;
        private System.Windows.Forms.ComboBox cbDF;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Label lblGD;
        private System.Windows.Forms.ComboBox cbGD;
        private System.Windows.Forms.ColumnHeader chDATACC;
        private System.Windows.Forms.ColumnHeader chDATADF;
        private System.Windows.Forms.ColumnHeader chDATAFX;
        private System.Windows.Forms.ColumnHeader chDATAGD;
        private System.Windows.Forms.ColumnHeader chDATASJ;
        private System.Windows.Forms.Button btnDEL;
        private System.Windows.Forms.GroupBox gbCL;
        private System.Windows.Forms.TableLayoutPanel tlp;
        private System.Windows.Forms.Button btnCLOK;
    }
}
