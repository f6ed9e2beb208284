/*
 * Scrollable work table control: a time axis on top, a header column on the left and a data grid
 * filling the rest, each a child panel. The two scroll bars move those children by negative
 * offsets, the vertical bar moving the header and grid, the horizontal bar the time axis and grid.
 * Dragging on the grid with the left button changes the scroll bar values, which moves the
 * controls in turn. The grid must exist before the first pDATA_Resize call, which sizes the scroll
 * ranges from it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Ixvonix.Common;
using Ixvonix.Client.PresentationService;

namespace Ixvonix.Client.AppPages_ZD
{
	/// <summary>
	/// 技术作业大表
	/// </summary>
	public class ZD_JSZYB : System.Windows.Forms.UserControl
	{
        #region 导出控件
        public ZD_cTime cTime;//时间
        public ZD_cHead cHead;//股数头
        /// <summary>
        /// Public so ZD_Default can set the hour range and tables on the time axis and grid
        /// directly.
        /// </summary>
        public ZD_cDATA cData;//数据
        #endregion
        #region 内置控件
        private Panel pTime;
        private Panel pGS;
        private Panel pDATA;
        private VScrollBar vScrollBar;
        private System.Windows.Forms.HScrollBar hScrollBar;
        #endregion
        #region 内置字段
        private DataTable dtZDGS = new DataTable();
        /// <summary>
        /// Always the negative of the two scroll values, e.g. horizontal 120 and vertical 40 give
        /// (-120, -40).
        /// </summary>
        private Size off = default(Size);
        /// <summary>
        /// Point where the last mouse press landed, in grid coordinates.
        /// </summary>
        private Point p = default(Point);
        #endregion
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 构造函数
        /// <summary>
        /// Builds only the panels and scroll bars; cTime, cHead and cData stay null. ZD_Default
        /// uses the two-table constructor.
        /// </summary>
        public ZD_JSZYB()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
        public ZD_JSZYB(DataTable dtZDGS,DataTable dtLX)
        {
            this.dtZDGS = dtZDGS;
            InitializeComponent();
            // Starts on hours 8 to 21; ZD_Default replaces the range after a work-zone pick.
            cTime = new ZD_cTime(8, 21);
            cTime.Location = new Point(0, 0);
            cTime.Show();
            this.pTime.Controls.Add(cTime);
            cHead = new ZD_cHead(dtZDGS);
            cHead.Location = new Point(0, 0);
            cHead.Show();
            this.pGS.Controls.Add(cHead);
            cData = new ZD_cDATA(dtZDGS, dtLX, 8, 21);
            cData.Location = new Point(0, 0);
            cData.Show();
            // Double buffering with all painting in WM_PAINT lets the control repaint without
            // drawing its background in a separate step.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Every invalidation puts cData back at off, the scroll offset the scroll bars last
            // gave it.
            cData.Invalidated += new InvalidateEventHandler(cData_Invalidated);
            // Press, move and release together give drag-to-pan on the grid.
            cData.MouseDown += new MouseEventHandler(cData_MouseDown);
            cData.MouseMove += new MouseEventHandler(cData_MouseMove);
            cData.MouseUp += new MouseEventHandler(cData_MouseUp);
            this.pDATA.Controls.Add(cData);
            this.pDATA.Resize += new EventHandler(pDATA_Resize);
            // Sets the scroll ranges once for the initial size; it has to follow the creation of
            // cData, whose size it reads.
            pDATA_Resize(pDATA, EventArgs.Empty);
        }
        #endregion
        #region 事件
        private void pDATA_Resize(object sender, EventArgs e)
        {
            // The range is the part of the grid that the panel can't show beside and above the
            // scroll bars: a 3000-wide grid in a panel showing 1679 gives 1321. A grid that the
            // panel shows whole gives 0.
            vScrollBar.Maximum = Math.Max(0, cData.Height - pDATA.ClientSize.Height + hScrollBar.Height);
            hScrollBar.Maximum = Math.Max(0, cData.Width - pDATA.ClientSize.Width + vScrollBar.Width);
        }
        /// <summary>
        /// Restores the cursor on any button release, not only the left one.
        /// </summary>
        private void cData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            { }
          
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Pans opposite to the drag: value 100, pressed at X 300, now at X 260 gives 100 - 260 +
        /// 300 = 140. Because the grid then moves by the same amount, the grabbed point stays under
        /// the cursor and e.X returns to p.X, so p needs no update while dragging.
        /// </summary>
        private void cData_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Keeps the new value within 0 and the Maximum set in pDATA_Resize.
                if (hScrollBar.Value - e.X + p.X < 0)
                {
                    hScrollBar.Value = 0;
                }
                else if (hScrollBar.Value - e.X + p.X > hScrollBar.Maximum)
                {
                    hScrollBar.Value = hScrollBar.Maximum;
                }
                else
                {
                    hScrollBar.Value = hScrollBar.Value - e.X + p.X;
                }
                // Same clamped step on the vertical axis.
                if (vScrollBar.Value - e.Y + p.Y < 0)
                {
                    vScrollBar.Value = 0;
                }
                else if (vScrollBar.Value - e.Y + p.Y > vScrollBar.Maximum)
                {
                    vScrollBar.Value = vScrollBar.Maximum;
                }
                else
                {
                    vScrollBar.Value = vScrollBar.Value - e.Y + p.Y;
                }
            }
        }
        private void cData_MouseDown(object sender, MouseEventArgs e)
        {
            p = e.Location;
            // Shows the pan cursor until cData_MouseUp restores it.
            this.Cursor = Cursors.NoMove2D;
        }
        private void cData_Invalidated(object sender, InvalidateEventArgs e)
        {

            // Uses the stored offset rather than the scroll bars, so it matches the last
            // ValueChanged even if something else moved the grid.
            cData.Location = new Point(off.Width, off.Height);
        }

        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Only the header follows the vertical bar, e.g. value 40 puts it at (0, -40); the
            // time axis stays put.
            cHead.Location = new Point(0,0) - new Size(0,vScrollBar.Value);
            off = new Size(-hScrollBar.Value, -vScrollBar.Value);
            cData.Location = new Point(0, 0) - new Size(hScrollBar.Value, vScrollBar.Value);
        }
        private void hScrollBar_ValueChanged(object sender, EventArgs e)
        {
            cTime.Location = new Point(0, 0) - new Size(hScrollBar.Value, 0);
            // Recomputes both axes of off from both bars, so it stays correct whichever bar moved.
            off = new Size(-hScrollBar.Value, -vScrollBar.Value);
            cData.Location = new Point(0, 0) - new Size(hScrollBar.Value, vScrollBar.Value);
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
        {
            this.pTime = new System.Windows.Forms.Panel();
            this.pGS = new System.Windows.Forms.Panel();
            this.pDATA = new System.Windows.Forms.Panel();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.pDATA.SuspendLayout();
            this.SuspendLayout();
            // 
            // pTime
            // 
            this.pTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTime.Location = new System.Drawing.Point(0, 0);
            this.pTime.Name = "pTime";
            this.pTime.Size = new System.Drawing.Size(888, 60);
            this.pTime.TabIndex = 0;
            // 
            // pGS
            // 
            this.pGS.Dock = System.Windows.Forms.DockStyle.Left;
            this.pGS.Location = new System.Drawing.Point(0, 60);
            this.pGS.Name = "pGS";
            this.pGS.Size = new System.Drawing.Size(220, 525);
            this.pGS.TabIndex = 1;
            // 
            // pDATA
            // 
            this.pDATA.Controls.Add(this.vScrollBar);
            this.pDATA.Controls.Add(this.hScrollBar);
            this.pDATA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pDATA.Location = new System.Drawing.Point(220, 60);
            this.pDATA.Name = "pDATA";
            this.pDATA.Size = new System.Drawing.Size(668, 525);
            this.pDATA.TabIndex = 2;
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar.Location = new System.Drawing.Point(651, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 508);
            this.vScrollBar.TabIndex = 1;
            this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
            // 
            // hScrollBar
            // 
            this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar.Location = new System.Drawing.Point(0, 508);
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(668, 17);
            this.hScrollBar.TabIndex = 0;
            this.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar_ValueChanged);
            // 
            // ZD_JSZYB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pDATA);
            this.Controls.Add(this.pGS);
            this.Controls.Add(this.pTime);
            this.Name = "ZD_JSZYB";
            this.Size = new System.Drawing.Size(888, 585);
            this.pDATA.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
