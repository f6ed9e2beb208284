namespace Ixvonix.Client.AppPages_ZD
{
    partial class ZD_JCDT
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvDJDT = new System.Windows.Forms.ListView();
            this.chStart = new System.Windows.Forms.ColumnHeader();
            this.chEnd = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chReflect = new System.Windows.Forms.ColumnHeader();
            this.chdj = new System.Windows.Forms.ColumnHeader();
            this.chPP = new System.Windows.Forms.ColumnHeader();
            this.gbModify = new System.Windows.Forms.GroupBox();
            this.lblDJ = new System.Windows.Forms.Label();
            this.cbDJ = new System.Windows.Forms.ComboBox();
            this.tbGE = new System.Windows.Forms.TextBox();
            this.lblGE = new System.Windows.Forms.Label();
            this.tbGS = new System.Windows.Forms.TextBox();
            this.lblGS = new System.Windows.Forms.Label();
            this.tbGJH = new System.Windows.Forms.TextBox();
            this.lblgjh = new System.Windows.Forms.Label();
            this.tbCC = new System.Windows.Forms.TextBox();
            this.lblCC = new System.Windows.Forms.Label();
            this.lblJSSJ = new System.Windows.Forms.Label();
            this.lblTYPE = new System.Windows.Forms.Label();
            this.lblKSSJ = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbGJH = new System.Windows.Forms.ListBox();
            this.lblGJHH = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.gbModify.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvDJDT
            // 
            this.lvDJDT.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chStart,
            this.chEnd,
            this.chType,
            this.chReflect,
            this.chdj,
            this.chPP});
            this.lvDJDT.Location = new System.Drawing.Point(12, 12);
            this.lvDJDT.Name = "lvDJDT";
            this.lvDJDT.Size = new System.Drawing.Size(488, 369);
            this.lvDJDT.TabIndex = 0;
            this.lvDJDT.UseCompatibleStateImageBehavior = false;
            this.lvDJDT.View = System.Windows.Forms.View.Details;
            this.lvDJDT.ItemActivate += new System.EventHandler(this.lvDJDT_ItemActivate);
            // 
            // chStart
            // 
            this.chStart.Text = "开始时间";
            this.chStart.Width = 120;
            // 
            // chEnd
            // 
            this.chEnd.Text = "结束时间";
            this.chEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chEnd.Width = 120;
            // 
            // chType
            // 
            this.chType.Text = "类型";
            this.chType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chReflect
            // 
            this.chReflect.Text = "钩计划";
            this.chReflect.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chdj
            // 
            this.chdj.Text = "调";
            this.chdj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chdj.Width = 40;
            // 
            // chPP
            // 
            this.chPP.Text = "配";
            this.chPP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // gbModify
            // 
            this.gbModify.Controls.Add(this.lblDJ);
            this.gbModify.Controls.Add(this.cbDJ);
            this.gbModify.Controls.Add(this.tbGE);
            this.gbModify.Controls.Add(this.lblGE);
            this.gbModify.Controls.Add(this.tbGS);
            this.gbModify.Controls.Add(this.lblGS);
            this.gbModify.Controls.Add(this.tbGJH);
            this.gbModify.Controls.Add(this.lblgjh);
            this.gbModify.Controls.Add(this.tbCC);
            this.gbModify.Controls.Add(this.lblCC);
            this.gbModify.Controls.Add(this.lblJSSJ);
            this.gbModify.Controls.Add(this.lblTYPE);
            this.gbModify.Controls.Add(this.lblKSSJ);
            this.gbModify.Controls.Add(this.btnSave);
            this.gbModify.Controls.Add(this.dtpEnd);
            this.gbModify.Controls.Add(this.cbType);
            this.gbModify.Controls.Add(this.dtpStart);
            this.gbModify.Location = new System.Drawing.Point(13, 388);
            this.gbModify.Name = "gbModify";
            this.gbModify.Size = new System.Drawing.Size(473, 105);
            this.gbModify.TabIndex = 2;
            this.gbModify.TabStop = false;
            this.gbModify.Text = "修订时间";
            // 
            // lblDJ
            // 
            this.lblDJ.AutoSize = true;
            this.lblDJ.Location = new System.Drawing.Point(320, 51);
            this.lblDJ.Name = "lblDJ";
            this.lblDJ.Size = new System.Drawing.Size(29, 12);
            this.lblDJ.TabIndex = 15;
            this.lblDJ.Text = "调机";
            // 
            // cbDJ
            // 
            this.cbDJ.FormattingEnabled = true;
            this.cbDJ.Location = new System.Drawing.Point(355, 47);
            this.cbDJ.Name = "cbDJ";
            this.cbDJ.Size = new System.Drawing.Size(64, 20);
            this.cbDJ.TabIndex = 14;
            // 
            // tbGE
            // 
            this.tbGE.Location = new System.Drawing.Point(296, 73);
            this.tbGE.Name = "tbGE";
            this.tbGE.Size = new System.Drawing.Size(47, 21);
            this.tbGE.TabIndex = 13;
            // 
            // lblGE
            // 
            this.lblGE.AutoSize = true;
            this.lblGE.Location = new System.Drawing.Point(237, 76);
            this.lblGE.Name = "lblGE";
            this.lblGE.Size = new System.Drawing.Size(53, 12);
            this.lblGE.TabIndex = 12;
            this.lblGE.Text = "结束钩数";
            // 
            // tbGS
            // 
            this.tbGS.Location = new System.Drawing.Point(183, 73);
            this.tbGS.Name = "tbGS";
            this.tbGS.Size = new System.Drawing.Size(48, 21);
            this.tbGS.TabIndex = 11;
            // 
            // lblGS
            // 
            this.lblGS.AutoSize = true;
            this.lblGS.Location = new System.Drawing.Point(124, 76);
            this.lblGS.Name = "lblGS";
            this.lblGS.Size = new System.Drawing.Size(53, 12);
            this.lblGS.TabIndex = 10;
            this.lblGS.Text = "起始钩数";
            // 
            // tbGJH
            // 
            this.tbGJH.Location = new System.Drawing.Point(54, 73);
            this.tbGJH.Name = "tbGJH";
            this.tbGJH.Size = new System.Drawing.Size(64, 21);
            this.tbGJH.TabIndex = 9;
            // 
            // lblgjh
            // 
            this.lblgjh.AutoSize = true;
            this.lblgjh.Location = new System.Drawing.Point(6, 76);
            this.lblgjh.Name = "lblgjh";
            this.lblgjh.Size = new System.Drawing.Size(41, 12);
            this.lblgjh.TabIndex = 8;
            this.lblgjh.Text = "钩计划";
            // 
            // tbCC
            // 
            this.tbCC.Location = new System.Drawing.Point(238, 46);
            this.tbCC.Name = "tbCC";
            this.tbCC.Size = new System.Drawing.Size(70, 21);
            this.tbCC.TabIndex = 7;
            // 
            // lblCC
            // 
            this.lblCC.AutoSize = true;
            this.lblCC.Location = new System.Drawing.Point(202, 50);
            this.lblCC.Name = "lblCC";
            this.lblCC.Size = new System.Drawing.Size(29, 12);
            this.lblCC.TabIndex = 6;
            this.lblCC.Text = "车次";
            // 
            // lblJSSJ
            // 
            this.lblJSSJ.AutoSize = true;
            this.lblJSSJ.Location = new System.Drawing.Point(200, 24);
            this.lblJSSJ.Name = "lblJSSJ";
            this.lblJSSJ.Size = new System.Drawing.Size(29, 12);
            this.lblJSSJ.TabIndex = 5;
            this.lblJSSJ.Text = "结束";
            // 
            // lblTYPE
            // 
            this.lblTYPE.AutoSize = true;
            this.lblTYPE.Location = new System.Drawing.Point(6, 51);
            this.lblTYPE.Name = "lblTYPE";
            this.lblTYPE.Size = new System.Drawing.Size(53, 12);
            this.lblTYPE.TabIndex = 4;
            this.lblTYPE.Text = "作业类型";
            // 
            // lblKSSJ
            // 
            this.lblKSSJ.AutoSize = true;
            this.lblKSSJ.Location = new System.Drawing.Point(6, 24);
            this.lblKSSJ.Name = "lblKSSJ";
            this.lblKSSJ.Size = new System.Drawing.Size(29, 12);
            this.lblKSSJ.TabIndex = 4;
            this.lblKSSJ.Text = "开始";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(392, 71);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "确认";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(239, 20);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(139, 21);
            this.dtpEnd.TabIndex = 2;
            // 
            // cbType
            // 
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(65, 47);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(121, 20);
            this.cbType.TabIndex = 1;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(45, 20);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(139, 21);
            this.dtpStart.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(662, 441);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "保存";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(662, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "放弃";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbGJH
            // 
            this.lbGJH.FormattingEnabled = true;
            this.lbGJH.ItemHeight = 12;
            this.lbGJH.Location = new System.Drawing.Point(515, 29);
            this.lbGJH.Name = "lbGJH";
            this.lbGJH.Size = new System.Drawing.Size(222, 352);
            this.lbGJH.TabIndex = 5;
            // 
            // lblGJHH
            // 
            this.lblGJHH.AutoSize = true;
            this.lblGJHH.Location = new System.Drawing.Point(513, 12);
            this.lblGJHH.Name = "lblGJHH";
            this.lblGJHH.Size = new System.Drawing.Size(89, 12);
            this.lblGJHH.TabIndex = 6;
            this.lblGJHH.Text = "钩计划号：1001";
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(577, 441);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 8;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(492, 441);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 8;
            this.btnNew.Text = "新建";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // ZD_JCDT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 505);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lblGJHH);
            this.Controls.Add(this.lbGJH);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbModify);
            this.Controls.Add(this.lvDJDT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ZD_JCDT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "机车动态";
            this.gbModify.ResumeLayout(false);
            this.gbModify.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListView lvDJDT;
        private System.Windows.Forms.GroupBox gbModify;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lbGJH;
        private System.Windows.Forms.Label lblGJHH;
        private System.Windows.Forms.Label lblJSSJ;
        private System.Windows.Forms.Label lblTYPE;
        private System.Windows.Forms.Label lblKSSJ;
        private System.Windows.Forms.ColumnHeader chStart;
        private System.Windows.Forms.ColumnHeader chEnd;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.ColumnHeader chReflect;
        private System.Windows.Forms.ColumnHeader chdj;
        private System.Windows.Forms.TextBox tbCC;
        private System.Windows.Forms.Label lblCC;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.TextBox tbGE;
        private System.Windows.Forms.Label lblGE;
        private System.Windows.Forms.TextBox tbGS;
        private System.Windows.Forms.Label lblGS;
        private System.Windows.Forms.TextBox tbGJH;
        private System.Windows.Forms.Label lblgjh;
        private System.Windows.Forms.Label lblDJ;
        private System.Windows.Forms.ComboBox cbDJ;
        private System.Windows.Forms.ColumnHeader chPP;
    }
}
