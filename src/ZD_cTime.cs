using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvonix.Client.PresentationService;

namespace Ixvonix.Client.AppPages_ZD
{
    /// <summary>
    /// 时间轴显示
    /// </summary>
    public partial class ZD_cTime : UserControl
    {
        /// <summary>
        /// 股道表头宽度（pGS），时间轴从其右侧的网格起画
        /// </summary>
        private const int headWidth = 220;
        /// <summary>
        /// 时间间隔跨度
        /// </summary>
        private int zdDistance = 0;
        /// <summary>
        ///起始时间
        /// </summary>
        private int stime = 0;

        public int Stime
        {
            get { return stime; }
            set { stime = value; }
        }
        /// <summary>
        /// 终止时间
        /// </summary>
        private int etime = 0;

        public int Etime
        {
            get { return etime; }
            set { etime = value; }
        }

        public ZD_cTime()
        {
            InitializeComponent();
        }
        public ZD_cTime(int stime, int etime)
        {
            this.stime = stime;
            this.etime = etime;
            this.zdDistance = Convert.ToInt32(Srv.Configuration["zdDistance"]);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // As wide as the track header plus the grid that ZD_cDATA builds for the same hours.
            this.Size = new Size(headX() + this.zdDistance + (etime - stime) * 6 * this.zdDistance + 20, 60);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Pen p = new Pen(Brushes.Black);
            // A shift that crosses midnight adds 24, as in ZD_cDATA: 19 to 7 gives 12 hours.
            int hours = etime >= stime ? etime - stime : etime + 24 - stime;
            for (int q = 0; q <= hours; q++)
            {
                // Each hour mark stands over the grid's hour line.
                int x = headX() + this.zdDistance + 6 * q * this.zdDistance;
                g.DrawLine(p, x, 30, x, 60);
                g.DrawString(((stime + q) % 24).ToString(), new Font("Arial", 10), Brushes.Black, new PointF(x - 8, 10));
                if (q < hours)
                {
                    // One tick every 10 minutes, the half hour longer.
                    for (int m = 1; m < 6; m++)
                    {
                        g.DrawLine(p, x + m * this.zdDistance, m == 3 ? 42 : 50, x + m * this.zdDistance, 60);
                    }
                }
            }
        }

        /// <summary>
        /// Where the grid starts: past pGS, as the font scales it from the designer's 6x12.
        /// </summary>
        private int headX()
        {
            return (int)Math.Round(headWidth * this.CurrentAutoScaleDimensions.Width / 6F);
        }
    }
}
