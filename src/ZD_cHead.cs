/*
 * Paints the track header beside the chart. Each top-level table row of the signed-in station
 * fills the left column, 80 pixels wide, and its child rows stack down the right column from the
 * parent's top. One walk, drawRows, both measures and paints: the constructor calls it without a
 * Graphics to size the control, and OnPaint calls it to draw. Heights are HIGH units times the
 * configured zdHight, and a parent's band is its own HIGH plus all its children's.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ixvonix.Client.PresentationService;

namespace Ixvonix.Client.AppPages_ZD
{
    /// <summary>
    /// 股道表头显示
    /// </summary>
    public partial class ZD_cHead : UserControl
    {
        private DataTable dtGS = new DataTable();
        /// <summary>
        /// 行高度
        /// </summary>
        private int zdHight = 0;
        /// <summary>
        /// 左栏（上级行）宽度，右栏为子行
        /// </summary>
        private const int leftWidth = 80;

        public ZD_cHead()
        {
            InitializeComponent();
        }
        public ZD_cHead(DataTable dtGS)
        {
            this.dtGS = dtGS;
            this.zdHight = Convert.ToInt32(Srv.Configuration["zdHight"]);
            // With UserPaint and AllPaintingInWmPaint, all drawing happens in OnPaint, and
            // OptimizedDoubleBuffer draws it off screen first.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // As high as the grid of ZD_cDATA: rounded up, plus 20 pixels of padding.
            this.Size = new Size(220, Convert.ToInt32(Math.Truncate(drawRows(null) + 0.9)) + 20);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            drawRows(e.Graphics);
        }

        /// <summary>
        /// Walks the rows as ZD_cDATA.OnPaint does, drawing them when g is given, and returns the
        /// bottom Y of the last row.
        /// </summary>
        private float drawRows(Graphics g)
        {
            Pen p = new Pen(Brushes.LightGray);
            Font f = new Font("宋体", 10);
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;
            center.LineAlignment = StringAlignment.Center;
            float height = 0;
            DataRow[] drPar = dtGS.Select("stationcode='" + Srv.OnlineUser.StationCode + "' and tabletype='Table' and (Parentid is null or Parentid ='')");
            foreach (DataRow drp in drPar)
            {
                // The parent's own HIGH is counted first. For example, HIGH 1 with children of 2
                // and 1 at zdHight 20 gives an 80-pixel band, with the children filling its top 60
                // pixels.
                float high = toHigh(drp);
                float height1 = height;
                // Children are matched on the parent's TABLELEVEL, not on any id column.
                DataRow[] drCs = dtGS.Select("stationcode='" + Srv.OnlineUser.StationCode + "' and tabletype='Table' and Parentid ='" + drp["TABLELEVEL"].ToString() + "'");
                foreach (DataRow dr in drCs)
                {
                    if (g != null)
                    {
                        g.DrawLine(p, leftWidth, height1, 220, height1);
                        g.DrawString(dr["TEXT"].ToString(), f, Brushes.Black, new RectangleF(leftWidth, height1, 220 - leftWidth, toHigh(dr) * zdHight), center);
                    }
                    height1 = height1 + toHigh(dr) * zdHight;
                    high = high + toHigh(dr);
                }
                if (g != null)
                {
                    // A row without children above 3 high gets one line per unit row, as in the grid.
                    for (int r = 1; drCs.Length == 0 && high > 3 && r < high; r++)
                    {
                        g.DrawLine(p, leftWidth, height + r * zdHight, 220, height + r * zdHight);
                    }
                    // This is drawn after the child lines, so each parent's gray top border covers
                    // the first child's light gray line.
                    g.DrawLine(Pens.Gray, 0, height, 220, height);
                    g.DrawString(drp["TEXT"].ToString(), f, Brushes.Black, new RectangleF(0, height, leftWidth, high * zdHight), center);
                }
                height = height + high * zdHight;
            }
            if (g != null)
            {
                g.DrawLine(Pens.Gray, 0, height, 220, height);
                g.DrawLine(Pens.Gray, leftWidth, 0, leftWidth, height);
            }
            // The value is unrounded; the constructor adds 0.9 and truncates it, so 250.5 becomes
            // 251, and then adds 20.
            return height;
        }

        private float toHigh(DataRow dr)
        {
            // A null or empty HIGH counts as 0, so the row takes no height and its label box is
            // zero pixels high.
            return dr["HIGH"] != DBNull.Value && dr["HIGH"].ToString() != "" ? Convert.ToSingle(dr["HIGH"]) : 0;
        }
    }
}
