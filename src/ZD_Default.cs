/*
 * Main window for the work table. On construction it loads three reference tables for the station
 * from Srv.bcf.Get, fills itself with a ZD_JSZYB grid and parses the zdBB setting. The toolbar
 * label doubles as state: until the work-zone dialog returns OK it reads "当前工作区：无", and the
 * arrival/departure, locomotive and save buttons refuse to run. A successful work-zone pick
 * fetches six tables with Srv.bcf.Find, keeps some here and hands the same table objects to the
 * grid, so later dialogs and the grid work on shared data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using Ixvonix.Common;
using Ixvonix.Client.PresentationService;

namespace Ixvonix.Client.AppPages_ZD
{
	/// <summary>
	/// ZD_Default 的摘要说明。
	/// </summary>
	public class ZD_Default : System.Windows.Forms.Form
	{
		#region 组件
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbOK;
		private System.Windows.Forms.ToolStripSeparator tss1;
		private System.Windows.Forms.ToolStripButton tsbDF;
		private System.Windows.Forms.ToolStripButton tsbJC;
		private System.Windows.Forms.ToolStripSeparator tss2;
		private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private ToolStripButton tsbOpen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tslGZQ;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbBJH;
        private ZD_JSZYB formJSZYB;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
        #region 本地字段
		private DataTable dtZDGS = new DataTable();
		private DataTable dtZDLX = new DataTable();
		private DataTable dtZYR = new DataTable();
		/// <summary>
		/// Whole numbers parsed from the '/'-separated zdBB setting, e.g. "7/19" gives [7, 19]; an
		/// empty piece such as the one after a trailing slash makes Convert.ToInt32 throw
		/// FormatException in the constructor.
		/// </summary>
		private List<int> lBB = new List<int>();
		/// <summary>
		/// Stays default(DateTime) until set through WorkDate; nothing in this class assigns it.
		/// </summary>
		private DateTime workDate = default(DateTime);
		private DataTable dtData = new DataTable();
        private DataTable dtBody = new DataTable();
        private DataTable dtHead=new DataTable();
        private DataTable dtPrev = new DataTable();
        private DataTable dtStream = new DataTable();
		private string workTime = "";
		private int stime = 0;
		/// <summary>
		/// Readers below add one before using it as an end: an etime of 18 gives the grid an Etime
		/// of 19, and ZD_JCDT gets (etime + 1) % 24, so 23 wraps to 0.
		/// </summary>
		private int etime = 0;
        private string master = "";
        /// <summary>
        /// Empty until the first OK from the work-zone dialog, then taken from the Find result's
        /// Text.
        /// </summary>
        private string tableID = "";//该次登录的调度表标识
        #endregion
		public ZD_Default()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
            Result r = Srv.bcf.Get("zdMgr",Srv.OnlineUser.StationCode ,DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH"));
            List<DataTable> ltemp = r.Data as List<DataTable>;
            dtZDGS = ltemp[0];
            dtZDLX = ltemp[1];
            dtZYR = ltemp[2];
			// Must run before tslGZQ is used below; it creates the toolbar whose designer label
			// text is then replaced.
			InitializeComponent();
            formJSZYB = new ZD_JSZYB(dtZDGS,dtZDLX);
            formJSZYB.Dock = DockStyle.Fill;
            formJSZYB.Show();
            this.Controls.Add(formJSZYB);
            // Docking lays out the frontmost control last, so bringing the grid to the front lets
            // its Fill take only the space left under the toolbar.
            formJSZYB.BringToFront();
            string[] temp = Srv.Configuration["zdBB"].Split('/');
            for (int i = 0; i < temp.Length; i++)
            {
                lBB.Add(Convert.ToInt32(temp[i]));
            }
            // This exact text is the marker that tsbDF, tsbJC and tsbSave compare against to tell
            // that no work zone is chosen.
            tslGZQ.Text = "当前工作区："+"无";
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tslGZQ = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBJH = new System.Windows.Forms.ToolStripButton();
            this.tsbDF = new System.Windows.Forms.ToolStripButton();
            this.tsbJC = new System.Windows.Forms.ToolStripButton();
            this.tss2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tss1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOK,
            this.tslGZQ,
            this.toolStripSeparator2,
            this.tsbBJH,
            this.tsbDF,
            this.tsbJC,
            this.tss2,
            this.tsbOpen,
            this.tss1,
            this.tsbPrint,
            this.tsbSave,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1023, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbOK
            // 
            this.tsbOK.Image = global::Ixvonix.Client.AppPages_ZD.Properties.Resources.Table;
            this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOK.Name = "tsbOK";
            this.tsbOK.Size = new System.Drawing.Size(85, 22);
            this.tsbOK.Text = "选择工作区";
            this.tsbOK.Click += new System.EventHandler(this.tsbOK_Click);
            // 
            // tslGZQ
            // 
            this.tslGZQ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.tslGZQ.Name = "tslGZQ";
            this.tslGZQ.Size = new System.Drawing.Size(233, 22);
            this.tslGZQ.Text = "当前工作区：2008-04-12 7:00-19:00 张三";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            //
            // tsbBJH
            // 
            this.tsbBJH.Image = global::Ixvonix.Client.AppPages_ZD.Properties.Resources.TJ;
            this.tsbBJH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBJH.Name = "tsbBJH";
            this.tsbBJH.Size = new System.Drawing.Size(73, 22);
            this.tsbBJH.Text = "日班计划";
            // 
            // tsbDF
            // 
            this.tsbDF.Image = global::Ixvonix.Client.AppPages_ZD.Properties.Resources.SendLater;
            this.tsbDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDF.Name = "tsbDF";
            this.tsbDF.Size = new System.Drawing.Size(73, 22);
            this.tsbDF.Text = "列车到发";
            this.tsbDF.Click += new System.EventHandler(this.tsbDF_Click);
            // 
            // tsbJC
            // 
            this.tsbJC.Image = global::Ixvonix.Client.AppPages_ZD.Properties.Resources.Report;
            this.tsbJC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbJC.Name = "tsbJC";
            this.tsbJC.Size = new System.Drawing.Size(73, 22);
            this.tsbJC.Text = "机车动态";
            this.tsbJC.Click += new System.EventHandler(this.tsbJC_Click);
            // 
            // tss2
            // 
            this.tss2.Name = "tss2";
            this.tss2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbOpen
            // 
            this.tsbOpen.Image = global::Ixvonix.Client.AppPages_ZD.Properties.Resources.find;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(73, 22);
            this.tsbOpen.Text = "刷新数据";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tss1
            // 
            this.tss1.Name = "tss1";
            this.tss1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = global::Ixvonix.Client.AppPages_ZD.Properties.Resources.Print;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(49, 22);
            this.tsbPrint.Text = "打印";
            // 
            // tsbSave
            // 
            this.tsbSave.Image = global::Ixvonix.Client.AppPages_ZD.Properties.Resources.Save;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(49, 22);
            this.tsbSave.Text = "过表";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ZD_Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 671);
            this.ControlBox = false;
            this.Controls.Add(this.toolStrip1);
            this.Name = "ZD_Default";
            this.Text = "技术作业大表";
            this.Load += new System.EventHandler(this.ZD_Default_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region 外部属性
        public DataTable DtZDLX
        {
            get { return dtZDLX; }
            set { dtZDLX = value; }
        }
        public DataTable DtData
        {
            get { return dtData; }
            set { dtData = value; }
        }
        public DataTable DtBody
        {
            get { return dtBody; }
            set { dtBody = value; }
        }
        public DataTable DtHead
        {
            get { return dtHead; }
            set { dtHead = value; }
        }
        public DataTable DtPrev
        {
            get { return dtPrev; }
            set { dtPrev = value; }
        }
        public DataTable DtStream
        {
            get { return dtStream; }
            set { dtStream = value; }
        }
        /// <summary>
        /// No code in this class assigns workDate, workTime, stime, etime or master; they change
        /// only through these setters, and ZD_SelectWorkZone receives this form before tsbOK_Click
        /// reads them.
        /// </summary>
        public DateTime WorkDate
        {
            get { return workDate; }
            set { workDate = value; }
        }
        /// <summary>
        /// 工作区间，如7:00-19:00
        /// </summary>
        public string WorkTime
        {
            get { return workTime; }
            set { workTime = value; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public int Stime
        {
            get { return stime; }
            set { stime = value; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public int Etime
        {
            get { return etime; }
            set { etime = value; }
        }
        /// <summary>
        /// 值班员
        /// </summary>
        public string Master
        {
            get { return master; }
            set { master = value; }
        }
        public string TableID
        {
            get { return tableID; }
            set { tableID = value; }
        }
        #endregion
        /// <summary>
        /// 选择工作区
        /// </summary>
        private void tsbOK_Click(object sender, EventArgs e)
        {
            // The dialog gets this form, the zdBB hour list and the third reference table.
            ZD_SelectWorkZone frm = new ZD_SelectWorkZone(this,lBB,dtZYR);
            frm.Location = new Point(2, 24);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Builds the label from the chosen date and work time and the logged-in user name,
                // not from master.
                tslGZQ.Text = "当前工作区："+workDate.ToString("yyyy-MM-dd") + " " + workTime + " " + Srv.OnlineUser.UserName;
                formJSZYB.cTime.Stime = stime;
                // The grid and time axis take an end one past etime; the Find call below sends
                // etime itself.
                formJSZYB.cTime.Etime = etime + 1;
                formJSZYB.cTime.Invalidate();
                formJSZYB.cData.Stime = stime;
                formJSZYB.cData.Etime = etime + 1;
                // The result holds six tables in a fixed order: 0 head, 1 body, 2 previous, 3
                // station names, 4 busy station names, 5 stream.
                Result r = Srv.bcf.Find("zdMgr", Srv.OnlineUser.StationCode, workDate.ToString("yyyy-MM-dd"), new string[] { stime.ToString(), etime.ToString(), master, Srv.OnlineUser.UserName });
                List<DataTable> ltemp = r.Data as List<DataTable>;
                dtHead = ltemp[0];
                dtBody = ltemp[1];
                dtPrev = ltemp[2];
                dtStream = ltemp[5];
                formJSZYB.cData.DtZW = ltemp[3];//站名
                formJSZYB.cData.DtFBZW = ltemp[4];//繁忙站名
                tableID = r.Text;
                // Hands over the same DataTable objects, so rows a dialog changes in dtBody show
                // in the grid at its next repaint.
                formJSZYB.cData.DtBody = dtBody;
                formJSZYB.cData.DtPrev = dtPrev;
                formJSZYB.cData.DtStream = dtStream;
                formJSZYB.cData.Invalidate();
             }
            else
            {
                // Cancelling clears only the label; tables from an earlier pick stay loaded, but
                // the other buttons refuse until a new OK.
                tslGZQ.Text = "当前工作区：" + "无";
            }
            // A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
            // released here.
            frm.Dispose();
        }
        /// <summary>
        /// 到发
        /// </summary>
        private void tsbDF_Click(object sender, EventArgs e)
        {
            if (tslGZQ.Text != "当前工作区：无")
            {
                ZD_LCJF frm = new ZD_LCJF(dtBody, dtZDGS, tableID,this);
                // After a work-zone pick this is the same table as dtStream.
                frm.DtStream = formJSZYB.cData.DtStream;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Hands dtBody to the grid again, so a table put in through the DtBody
                    // property during the dialog reaches it.
                    formJSZYB.cData.DtBody = dtBody;
                }
                // Repaints whether or not the dialog returned OK.
                formJSZYB.cData.Invalidate();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("请先选择工作区。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Opens the work-zone dialog straight away instead of leaving the user to click
                // it.
                tsbOK.PerformClick();
            }
        }
        /// <summary>
        /// 机车动态
        /// </summary>
        private void tsbJC_Click(object sender, EventArgs e)
        {
            if (tslGZQ.Text != "当前工作区：无")
            {
                // Passes the start hour and the wrapped end hour, e.g. 7 to 18 gives 7 and 19, 12
                // to 23 gives 12 and 0.
                ZD_JCDT frm = new ZD_JCDT(this,tableID, dtBody,dtZDGS,dtZDLX,workDate,stime,(etime + 1) % 24);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    formJSZYB.cData.DtBody = dtBody;
                    formJSZYB.cData.Invalidate();
                }
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("请先选择工作区。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsbOK.PerformClick();
            }
        }
        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (tslGZQ.Text != "当前工作区：无")
            {
                // Takes the tables from the grid rather than the form fields; after a work-zone
                // pick they are the same objects.
                ZD_GB frm = new ZD_GB(tableID, formJSZYB.cData.DtBody, formJSZYB.cData.DtPrev,formJSZYB.cData.DtStream);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    formJSZYB.cData.DtBody = dtBody;
                    formJSZYB.cData.Invalidate();
                }
                frm.Dispose();
            }
            else
            {
                // Unlike the other two buttons, no work-zone dialog follows this warning.
                MessageBox.Show("请先选择工作区。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        } 
        private void ZD_Default_Load(object sender, EventArgs e)
        {
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            // Repaints the grid only; it does not call Srv.bcf, so no new data is fetched.
            formJSZYB.cData.Invalidate();
        }
	}
}
