/*
 * Draws a time-by-row chart on a UserControl: horizontal rows come from dtGS layout rows for the
 * station code of Srv.OnlineUser, vertical lines split the span from Stime to Etime into six
 * columns per hour, and DtBody rows are drawn as lines, waves, circles and labels at their times
 * and positions. The four-argument constructor reads row height and column width from
 * Srv.Configuration and sizes the control from the same dtGS totals that OnPaint uses. OnPaint
 * first rebuilds dicGS (row PK to top y), and every later step looks positions up there, while
 * dicStream and dicCLHS persist between paints. During each paint it also adds and edits rows in
 * the tables behind DtBody and DtStream, appends fetched rows to DtZW and DtFBZW, and sends
 * changed rows through Srv.bcf.Save. A final pass replays timed stream rows in TIME order to draw
 * running counts per name held in dicCL.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ixvonix.Client.PresentationService;
using Ixvonix.Common;
using Ixvonix.IxvonixCore;

namespace Ixvonix.Client.AppPages_ZD
{
    /// <summary>
    /// 画布显示
    /// </summary>
    public partial class ZD_cDATA : UserControl, IMessageFilter
    {
        /// <summary>
        /// Layout rows, read through the PK, Parentid, TABLELEVEL, HIGH, STATUS, REFLECT and TEXT
        /// columns. Rows of tabletype 'Table' for the current station build the chart rows, and the
        /// STATUS values LL, LLE and DJQ give rows special roles in OnPaint.
        /// </summary>
        private DataTable dtGS = new DataTable();
        /// <summary>
        /// Looked up by TYPE for 31xx and 32xx body rows: XSDM supplies the label text and, for
        /// 31xx and 3200 rows, SUBTYPE '1' picks the blue pen while any other value picks the
        /// salmon pen.
        /// </summary>
        private DataTable dtLX = new DataTable();

        /// <summary>
        /// 前置信息
        /// </summary>
        private DataTable dtPrev = new DataTable();

        /// <summary>
        /// Read in OnPaint in three ways: the row with POSITION 'CL' gives the starting counts,
        /// rows whose CONTENT equals a body row's BZ (type 10 or 3202) give lead-in lines from the
        /// left margin, and a row whose PK equals a stream's LINE_ID decides whether that stream
        /// adds or subtracts.
        /// </summary>
        public DataTable DtPrev
        {
            get { return dtPrev; }
            set { dtPrev = value; }
        }
        /// <summary>
        ///起始时间
        /// </summary>
        private int stime=0;

        /// <summary>
        /// Hour of day at the left edge. When Etime is smaller, the span crosses midnight and 24 is
        /// added to early hours. Changing it after construction does not resize the control,
        /// because only the constructor computes Width and Height.
        /// </summary>
        public int Stime
        {
            get { return stime; }
            set { stime = value; }
        }
        /// <summary>
        /// 终止时间
        /// </summary>
        private int etime=0;

        /// <summary>
        /// Hour of day of the last vertical line. When it equals Stime, one hour line is drawn,
        /// type 10 and 20 marks sit at the margin, and the 31xx and 32xx branches draw nothing
        /// because neither time comparison holds.
        /// </summary>
        public int Etime
        {
            get { return etime; }
            set { etime = value; }
        }
        /// <summary>
        /// 时间间隔跨度
        /// </summary>
        private int zdDistance = 0;
        /// <summary>
        /// 行高度
        /// </summary>
        private int zdHight = 0;
        /// <summary>
        /// 车辆数
        /// </summary>
        private Dictionary<string, int> dicCL = new Dictionary<string, int>();
        /// <summary>
        /// 股道纵坐标
        /// </summary>
        private Dictionary<string, float> dicGS = new Dictionary<string, float>();
        /// <summary>
        /// 流水条件
        /// </summary>
        private Dictionary<string, string> dicStream = new Dictionary<string, string>();
        /// <summary>
        /// 车辆名称对应股道
        /// </summary>
        private Dictionary<string, string> dicCLHS = new Dictionary<string, string>();
      
        /// <summary>
        /// Designer constructor. It neither registers the message filter nor reads the
        /// configuration, so zdHight and zdDistance stay 0 and all rows and columns fall onto the
        /// margin.
        /// </summary>
        public ZD_cDATA()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 执行内容表
        /// </summary>
        private DataTable dtBody = new DataTable();

        /// <summary>
        /// Rows to draw, each read through TYPE, START_TIME, END_TIME, POSITION1, POSITION2, BZ,
        /// CONTENT_TYPE, CONTENT_ID, LINEID and TABLEID. OnPaint rewrites CONTENT_TYPE of some rows
        /// to 'L' plus LINEID and calls AcceptChanges on the whole table, so any pending edits a
        /// caller made are accepted as well.
        /// </summary>
        public DataTable DtBody
        {
            get { return dtBody; }
            set { dtBody = value; }
        }

        /// <summary>
        /// 执令内容
        /// </summary>
        private DataTable dtZW = new DataTable();

        /// <summary>
        /// Cache of rows keyed by QBID that type 10 rows are counted against. Rows fetched with the
        /// 'DB' query are appended here, so later paints find them without another Find call.
        /// </summary>
        public DataTable DtZW
        {
            get { return dtZW; }
            set { dtZW = value; }
        }
        /// <summary>
        /// 发布内容
        /// </summary>
        private DataTable dtFBZW = new DataTable();

        /// <summary>
        /// Same caching role as DtZW, for 3202 rows still marked 'GJH'. It is filled from the 'FB'
        /// query keyed by BZ and END_TIME.
        /// </summary>
        public DataTable DtFBZW
        {
            get { return dtFBZW; }
            set { dtFBZW = value; }
        }
        /// <summary>
        /// 流水
        /// </summary>
        private DataTable dtStream = new DataTable();

        /// <summary>
        /// Stream rows keyed by STREAM_ID 'L' plus LINEID. DETAIL holds 'name/count.' pairs and
        /// TIME the moment the counts apply. OnPaint adds rows, fills TIME later, and replays every
        /// timed row to draw running counts.
        /// </summary>
        public DataTable DtStream
        {
            get { return dtStream; }
            set { dtStream = value; }
        }
        /// <summary>
        /// 闭塞表
        /// </summary>
        public ZD_cDATA(DataTable dtGS, DataTable dtLX, int start, int end)
        {
            // Registers with Application, so PreFilterMessage sees messages for every window of
            // the application, not only for this control.
            Application.AddMessageFilter(this);
            this.dtGS = dtGS;
            this.dtLX = dtLX;
            this.stime = start;
            this.etime = end;
            // zdHight is the pixel height of one HIGH unit. zdDistance is the pixel width of one
            // of the six columns per hour, so one column covers ten minutes. Both are read only
            // here, so a configuration change needs a new control.
            this.zdHight = Convert.ToInt32(Srv.Configuration["zdHight"]);
            this.zdDistance = Convert.ToInt32(Srv.Configuration["zdDistance"]);
            // Together the three styles make the control paint only through OnPaint into an
            // off-screen buffer, which avoids flicker in this line-heavy drawing.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
           
            // Width is one leading zdDistance margin plus six columns per hour. For example,
            // zdDistance 10, stime 8 and etime 12 give 10 + 4 * 60 = 250, and the control becomes
            // 270 wide with the 20-pixel pad. A shift crossing midnight adds 24, as in OnPaint.
            int width = this.zdDistance + (etime >= stime ? etime - stime : etime + 24 - stime) * 6 * this.zdDistance;
            // The height repeats OnPaint's row arithmetic: each top-level row adds its own HIGH
            // plus the HIGH of every child whose Parentid equals its TABLELEVEL, times zdHight.
            // Example: with zdHight 30, a root of HIGH 1 with children of HIGH 1 and 2, then a
            // root of HIGH 2 with no children, the total is (1+3)*30 + 2*30 = 180.
            float height = 0;
            // Top-level rows are those for the current station with tabletype 'Table' and no
            // Parentid, taken in dtGS order.
            DataRow[] drPar = dtGS.Select("stationcode='" + Srv.OnlineUser.StationCode + "' and tabletype='Table' and (Parentid is null or Parentid ='')");
            if (drPar.Length > 0)
            {
                float fatherh = 0;
                foreach (DataRow drp in drPar)
                {
                    float high = 0;
                    // An empty or DBNull HIGH counts as 0, so that row adds no height.
                    if (drp["HIGH"] != DBNull.Value && drp["HIGH"].ToString() != "")
                    {
                        high = Convert.ToSingle(drp["HIGH"]);
                    }
                    // Children are matched on the parent's TABLELEVEL, not on its PK.
                    DataRow[] drCs = dtGS.Select("stationcode='" + Srv.OnlineUser.StationCode + "' and tabletype='Table' and Parentid ='" + drp["TABLELEVEL"].ToString() + "'", "TABLELEVEL");
                    if (drCs.Length > 0)
                    {
                        foreach (DataRow dr in drCs)
                        {
                            float heigh = 0;
                            if (dr["HIGH"] != DBNull.Value && dr["HIGH"].ToString() != "")
                            {
                                heigh = Convert.ToSingle(dr["HIGH"]);
                            }
                            high = high + heigh;
                        }                        
                    }
                    // fatherh is the running total. height only keeps its latest value, which is
                    // that same total.
                    fatherh = fatherh + high * zdHight;
                    height = fatherh;
                }
            }
            // Adding 0.9 before truncating rounds a fractional height up unless the fraction is
            // below 0.1: 135.2 becomes 136, while 135.05 becomes 135. The extra 20 pixels leave
            // room below the last row line.
            this.Height = Convert.ToInt32(Math.Truncate(height + 0.9)) + 20;
            this.Width = width + 20;
            this.Size = new Size(this.Width, this.Height);
        }
        /// <summary>
        /// Painting is also where the chart's data is derived and stored: besides drawing, it
        /// rebuilds dicGS, fills dicStream and dicCLHS, adds and edits rows in dtStream and dtBody,
        /// appends to dtZW and dtFBZW, and calls Srv.bcf.Find and Save. All of this runs again on
        /// every paint, so the saves are gated by CONTENT_TYPE and TIME checks that let each row's
        /// work happen once.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // dicGS is filled with Add, which throws on a duplicate key, so it must be emptied
            // before rows are registered again on each paint.
            dicGS.Clear();
            // This is the same width formula as the constructor's, and every horizontal line spans
            // it.
            int width = 0;
            if (etime >= stime)
            {
                width = this.zdDistance + (etime - stime) * 6 * this.zdDistance;
            }
            else
            {
                width = this.zdDistance + (etime + 24 - stime) * 6 * this.zdDistance;
            }
            float height = 0;

            // Every x derived from a time is shifted by xwidth, the one-column left margin that is
            // also part of the width.
            int xwidth = this.zdDistance;

            Graphics g = e.Graphics;
            // p draws the solid grid lines. p1 draws the dashed line at the fourth column of each
            // hour, which is thirty minutes past the hour.
            Pen p = new Pen(Brushes.LightGray);
            Pen p1 = new Pen(Brushes.LightGray);
            p1.DashStyle = DashStyle.Dash;
            // This is the same top-level query as the constructor's, so the drawn rows fill the
            // height it computed.
            DataRow[] drPar = dtGS.Select("stationcode='" + Srv.OnlineUser.StationCode + "' and tabletype='Table' and (Parentid is null or Parentid ='')");
            if (drPar.Length > 0)
            {
                // height2 is the top y of the current top-level row and starts at the control's
                // top edge.
                float height2 = 0;
                foreach (DataRow drp in drPar)
                {
                    float high = 0;
                    if (drp["HIGH"] != DBNull.Value && drp["HIGH"].ToString() != "")
                    {
                        high = Convert.ToSingle(drp["HIGH"]);
                    }
                    // Children of this top-level row, matched on its TABLELEVEL.
                    DataRow[] drCs = dtGS.Select("stationcode='" + Srv.OnlineUser.StationCode + "' and tabletype='Table' and Parentid ='" + drp["TABLELEVEL"].ToString() + "'");
                    if (drCs.Length > 0)
                    {
                        // height1 steps down through the children, starting at the parent's top y.
                        float height1 = height2;
                        foreach (DataRow dr in drCs)
                        {
                            float heigh = 0;
                            if (dr["HIGH"] != DBNull.Value && dr["HIGH"].ToString() != "")
                            {
                                heigh = Convert.ToSingle(dr["HIGH"]);
                            }
                            g.DrawLine(p, new PointF(0, height1), new PointF(width, height1));
                            // dicGS maps a child PK to the top y of its row, and every later
                            // position lookup in this method reads it.
                            dicGS.Add(dr["PK"].ToString(), height1);
                            // LL-prefixed rows register their REFLECT text as a DataTable filter
                            // expression for countStream; LL and LLE both match StartsWith.
                            // dicStream is never cleared, so the first REFLECT seen for a PK is
                            // kept.
                            if (dr["STATUS"].ToString().StartsWith("LL") && !dicStream.ContainsKey(dr["PK"].ToString()))
                            {
                                dicStream.Add(dr["PK"].ToString(), dr["REFLECT"].ToString());
                            }
                            // dicCLHS maps the first space-separated word of TEXT to the row's PK,
                            // so the count pass can find a y for a name. When two rows share that
                            // word, the first one keeps the entry.
                            if (dr["STATUS"].ToString().StartsWith("LL") && dicCLHS.ContainsKey(dr["TEXT"].ToString().Split(' ')[0]) == false)
                            {
                                dicCLHS.Add(dr["TEXT"].ToString().Split(' ')[0], dr["PK"].ToString());
                            }
                            // high ends as the parent's own HIGH plus all its children's HIGH, and
                            // that total moves height2 below.
                            height1 = height1 + heigh * zdHight;
                            high = high + heigh;
                        }
                    }
                    else
                    {
                        // A childless row taller than 3 units gets one line and one dicGS key per
                        // unit, named PK plus '.' plus the index. Example: with HIGH 4, zdHight 30
                        // and top 60, keys PK.0 to PK.3 sit at 60, 90, 120 and 150. A fractional
                        // HIGH such as 4.5 adds a fifth key, PK.4, at 180.
                        if (high > 3)
                        {
                            for (int r = 0; r < high; r++)
                            {
                                g.DrawLine(p, new PointF(0, height2 + r * zdHight), new PointF(width, height2 + r * zdHight));
                                dicGS.Add(drp["PK"].ToString() + "." + r, height2 + r * zdHight);
                            }
                        }
                        else
                        {
                            // At HIGH 3 or less the row is one dicGS entry keyed by its plain PK.
                            g.DrawLine(p, new PointF(0, height2), new PointF(width, height2));
                            dicGS.Add(drp["PK"].ToString(), height2);
                        }
                    }

                    // Example: with top 0, a parent of HIGH 1 with children of HIGH 1 and 2, and
                    // zdHight 30, the children's lines are at 0 and 30, and the next parent starts
                    // at (1+1+2)*30 = 120. The parent's own HIGH adds the band below its children.
                    height2 = height2 + high * zdHight;
                    height = height2;
                }
                // Bottom border of the last row. height already holds this y and is used as the
                // length of the vertical lines.
                g.DrawLine(p, new PointF(0, height2), new PointF(width, height2));
            }

            // q counts hours from the left, and hour q starts at x = q*6*zdDistance + xwidth.
            int q = 0;
            if (etime >= stime)
            {
                // Each full hour draws six lines one zdDistance apart, with the fourth dashed. The
                // final hour only gets its opening line, which forms the right border. Example:
                // with Stime 8, Etime 10 and zdDistance 10, hour 8 has lines at 10 to 60, hour 9
                // at 70 to 120, and the closing line is at 130, matching the width 10 + 2*60.
                for (int i = stime; i <= etime; i++)
                {
                    if (i != etime)
                    {
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth, 0), new PointF(q * 6 * zdDistance + xwidth, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance * 2, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 2, height));
                        g.DrawLine(p1, new Point(q * 6 * zdDistance + xwidth + zdDistance * 3, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 3, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance * 4, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 4, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance * 5, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 5, height));
                    }
                    else
                    {
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth, 0), new PointF(q * 6 * zdDistance + xwidth, height));
                    }
                    q++;
                }
            }
            else
            {
                // Across midnight the loop runs to Etime plus 24. Example: with Stime 22 and Etime
                // 2, i goes from 22 to 26, giving four full hours and a closing line.
                for (int i = stime; i <= etime + 24; i++)
                {
                    if (i != etime + 24)
                    {
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth, 0), new PointF(q * 6 * zdDistance + xwidth, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance * 2, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 2, height));
                        g.DrawLine(p1, new Point(q * 6 * zdDistance + xwidth + zdDistance * 3, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 3, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance * 4, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 4, height));
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth + zdDistance * 5, 0), new PointF(q * 6 * zdDistance + xwidth + zdDistance * 5, height));
                    }
                    else
                    {
                        g.DrawLine(p, new Point(q * 6 * zdDistance + xwidth, 0), new PointF(q * 6 * zdDistance + xwidth, height));
                    }
                    q++;
                }
            }
            //查询并画车次执行线
            Pen p_blue = new Pen(Brushes.DodgerBlue, 2);
            // p_blue draws type 10 marks, 32xx lines and count increases. p_hong draws type 20
            // marks, the 3202 verticals, the type 10 circle and count decreases.
            Pen p_hong = new Pen(Brushes.Salmon, 2);
            // aa, bb, bzt, ct and xsdm are scratch values that each row branch overwrites.
            DateTime aa = DateTime.Now;
            DateTime bb = DateTime.Now;
            string bzt = "";
            string ct = "";
            string xsdm = "";
            // dicTemp counts 31xx and 32xx rows per POSITION1 in drawing order: the first gets 0,
            // later ones get 1, 2 and so on, and odd values move the mark to the lower part of the
            // row.
            Dictionary<string, int> dicTemp = new Dictionary<string, int>();
            // maxh is one row below the top of the first row with STATUS 'LLE', and the 3201 and
            // 3202 verticals run to it. dtGS must hold such a row, and its PK must be a dicGS key
            // (a child row, or a childless row of HIGH 3 or less), or this line throws.
            float maxh = dicGS[dtGS.Select("STATUS='LLE'")[0]["PK"].ToString()] + zdHight;
            if (dtBody.Rows.Count > 0)
            {
                // Sorting by START_TIME, then POSITION1, draws earlier events first, so dicTemp's
                // alternation follows time order.
                DataRow[] drB = dtBody.Select("", "START_TIME,POSITION1");
                if (drB.Length > 0)
                {
                    foreach (DataRow dr in drB)
                    {
                        // Only TYPE 10 and 20 are handled in this switch. Other types fall through
                        // to the 31 and 32 checks below, which these two values never match.
                        switch (dr["TYPE"].ToString()) //问路 问路答复
                        {
                            case "10":
                                aa = Convert.ToDateTime(dr["START_TIME"]);
                                bzt = dr["POSITION1"].ToString();
                                ct = dr["POSITION2"].ToString();
                                xsdm = dr["bz"].ToString();
                                // A row whose POSITION1 or POSITION2 is not a dicGS key is skipped
                                // without drawing anything.
                                if (dicGS.ContainsKey(bzt) && dicGS.ContainsKey(ct))
                                {
                                    // wzt is 1.5 rows below POSITION1's top, and wct is the middle
                                    // of POSITION2's row. Example: with zdHight 30 and tops 60 and
                                    // 150, wzt is 105 and wct is 165.
                                    float wzt = Convert.ToSingle(dicGS[bzt] + 1.5 * zdHight);
                                    float wct = Convert.ToSingle(dicGS[ct] + 0.5 * zdHight);
                                    // The time as a decimal hour, ignoring seconds: 9:45 gives
                                    // 9.75.
                                    float aT = aa.Hour + Convert.ToSingle(aa.Minute) / 60;
                                    float x = 0;
                                    // Within the span, x = 6*zdDistance*(hours since Stime). A
                                    // time outside the open interval, including exactly Stime or
                                    // Etime, leaves x at 0. Example: with Stime 8 and zdDistance
                                    // 10, 9:45 gives 105.
                                    if (etime > stime)
                                    {
                                        if (aT > stime && aT < etime)
                                        {
                                            x = 6 * this.zdDistance * (aT - stime);
                                        }
                                    }
                                    else if (etime < stime)
                                    {
                                        // Across midnight, times before Etime are counted from
                                        // Stime on the day before. Example: with Stime 22, Etime 2
                                        // and zdDistance 10, 1:30 gives 6*10*(1.5+24-22) = 210,
                                        // while 23:00 gives 60.
                                        if (aT < stime && aT < etime)
                                        {
                                            x = 6 * this.zdDistance * (aT + 24 - stime);
                                        }
                                        else
                                        {
                                            if (aT > stime && aT < 24)
                                            {
                                                x = 6 * this.zdDistance * (aT - stime);
                                            }
                                        }
                                    }

                                    // A short diagonal comes from half a column to the left and
                                    // one row up, then a vertical runs down to the middle of
                                    // POSITION2's row. zdDistance / 2 is integer division, so 15
                                    // gives 7.
                                    g.DrawLine(p_blue, x - zdDistance / 2 + xwidth, wzt - zdHight, x + xwidth, wzt);
                                    g.DrawLine(p_blue, x + xwidth, wzt, x + xwidth, wct);

                                    // The labels are BZ above the diagonal, a salmon circle of
                                    // diameter zdDistance to the left of x, and the last digit of
                                    // the minute at the corner (47 gives 7).
                                    g.DrawString(xsdm, new Font("Arial", 10), p_blue.Brush, new PointF(x - zdDistance / 2 + xwidth - 15, wzt - zdHight - 10));
                                    g.DrawEllipse(p_hong, new RectangleF(new PointF(x - zdDistance + xwidth, wzt - zdDistance / 2 + 7), new SizeF(zdDistance, zdDistance)));
                                    g.DrawString((aa.Minute % 10).ToString(), new Font("Arial", 10), p_blue.Brush, new PointF(x + xwidth, wzt));


                                    // 'DBID' marks a row whose counts are not computed yet. After
                                    // the save below it becomes 'L' plus LINEID, so later paints
                                    // take the else branch, which only redraws the saved DETAIL.
                                    if (dr["CONTENT_TYPE"].ToString() == "DBID")
                                    {

                                        Dictionary<string, int> dicDF = new Dictionary<string, int>();
                                        // The rows for this CONTENT_ID are copied into a clone of
                                        // dtZW, so countStream's filters see only those rows.
                                        DataRow[] d = dtZW.Select("QBID ='" + dr["CONTENT_ID"].ToString() + "'", "SWH");
                                        if (d.Length > 0)
                                        {
                                            DataTable  dt = dtZW.Clone();
                                            foreach (DataRow temp in d)
                                            {
                                                dt.ImportRow(temp);
                                            }
                                            dicDF = countStream(dicStream, dt);
                                        }
                                        else
                                        {
                                            // When the cache has no rows, they come from
                                            // Srv.bcf.Find with 'DB' and CONTENT_ID and are
                                            // appended to dtZW for the next paint.
                                            Result result = Srv.bcf.Find("zdMgr", Srv.OnlineUser.StationCode, "DB", dr["CONTENT_ID"] .ToString());
                                            DataTable dtDU = (DataTable)result.Data;
                                            if (dtDU.Rows.Count > 0)
                                            {
                                                dicDF = countStream(dicStream, dtDU);
                                                foreach (DataRow row in dtDU.Rows)
                                                {
                                                    dtZW.ImportRow(row);
                                                }
                                            }
                                           
                                        }

                                        // For each LL row with a count above 0, a 'name/count'
                                        // label is drawn under the mark, 15 pixels apart, and
                                        // appended to xx as 'name/count.'. Example: counts 3, 0
                                        // and 2 for rows named X, Y and Z draw X/3 and Z/2 and
                                        // build 'X/3.Z/2.'.
                                        if (dicDF.Count > 0)
                                        {
                                            int he = 0;
                                            string xx = "";
                                            foreach (string s in dicDF.Keys)
                                            {
                                                if (dicDF[s] > 0)
                                                {
                                                    // The PK key is mapped back to the first word of its
                                                    // dtGS TEXT, the same word used as a key in dicCLHS
                                                    // and dicCL.
                                                    string lcmcdf = dtGS.Select("PK='" + s + "'", "PK")[0]["TEXT"].ToString().Split(' ')[0];
                                                    g.DrawString(lcmcdf + "/" + dicDF[s].ToString(), new Font("宋体", 10), p_blue.Brush, new PointF(x + xwidth - 40, wzt + 30 + he * 15));
                                                    he++;
                                                    xx = xx + lcmcdf + "/" + dicDF[s].ToString() + ".";
                                                }
                                            }

                                            // The body row is rewritten, and a stream row is
                                            // created with PK station code plus TABLEID plus
                                            // LINEID, STREAM_ID 'L' plus LINEID, and DETAIL xx.
                                            // Its TIME stays empty until a matching 3201 row fills
                                            // it. The copies are taken before AcceptChanges, so
                                            // they keep their Modified and Added states for Save
                                            // while the source tables are marked unchanged. Any
                                            // exception here is caught, and drawing goes on.
                                            try
                                            {
                                                DataTable dtStreamUpdate = dtBody.Clone();
                                                dr["CONTENT_TYPE"] = "L" + dr["LINEID"].ToString();
                                                dtStreamUpdate.ImportRow(dr);
                                                DataTable dtSstream1 = dtStream.Clone();
                                                DataRow saveDr = dtStream.NewRow();
                                                saveDr["PK"] = Srv.OnlineUser.StationCode + dr["TABLEID"].ToString() + dr["LINEID"].ToString();
                                                saveDr["ZMLM"] = Srv.OnlineUser.StationCode;
                                                saveDr["STREAM_ID"] = "L" + dr["LINEID"].ToString();
                                                saveDr["LINE_ID"] = dr["LINEID"].ToString();
                                                saveDr["TABLEID"] = dr["TABLEID"].ToString();
                                                saveDr["DETAIL"] = xx;
                                                dtStream.Rows.Add(saveDr);
                                                dtSstream1.ImportRow(saveDr);
                                                //更新
                                                dtBody.AcceptChanges();
                                                dtStream.AcceptChanges();
                                                Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dtStreamUpdate, dtSstream1);
                                            }
                                            catch { }

                                        }
                                    }

                                    else
                                    {

                                        // For a row already processed, the stream row named by
                                        // CONTENT_TYPE must exist, because index 0 of the lookup
                                        // is read.
                                        DataRow[] drzw = dtStream.Select("STREAM_ID='" + dr["CONTENT_TYPE"].ToString() + "'");
                                        string xt = drzw[0]["DETAIL"].ToString();
                                        string[] xta = xt.Split('.');
                                        // DETAIL ends with '.', so the last split part is empty
                                        // and the loop stops before it. Parts without '/' are
                                        // skipped but still take their line slot. Example:
                                        // 'X/3.Z/2.' draws X/3 and Z/2 on two lines.
                                        for (int j = 0; j < xta.Length - 1; j++)
                                        {
                                            string[] ab = xta[j].Split('/');
                                            if (ab.Length > 1)
                                            {
                                                g.DrawString(xta[j], new Font("宋体", 10), p_blue.Brush, new PointF(x + xwidth - 40, wzt + 30 + j * 15));
                                            }
                                        }
                                    }

                                }
                                break;
                            case "20":
                                aa = Convert.ToDateTime(dr["START_TIME"]);
                                bzt = dr["POSITION1"].ToString();
                                ct = dr["POSITION2"].ToString();
                                xsdm = dr["bz"].ToString();
                                if (dicGS.ContainsKey(bzt) && dicGS.ContainsKey(ct))
                                {
                                    float wzt = Convert.ToSingle(dicGS[bzt] + 1.5 * zdHight);
                                    float wct = Convert.ToSingle(dicGS[ct] + 0.5 * zdHight);
                                    float aT = aa.Hour + Convert.ToSingle(aa.Minute) / 60;
                                    float x = 0;
                                    float xend = 0;
                                    DateTime eT = DateTime.Now;
                                    float ex = 0;
                                    bool bG_cl = false;
                                    string bG_lx = "";
                                    //写入问路发布对应关系
                                    DataRow[] drGoLo = dtBody.Select("BZ='" + dr["BZ"].ToString() + "' and POSITION2='" + dr["POSITION2"].ToString() + "' and type='3202'");
                                    if (drGoLo.Length == 1)
                                    {
                                        eT = Convert.ToDateTime(drGoLo[0]["END_TIME"]);
                                        bG_lx = drGoLo[0]["CONTENT_TYPE"].ToString();
                                        ex = eT.Hour + Convert.ToSingle(eT.Minute) / 60;
                                    }
                                    else { bG_cl = true; }
                                    //写入问路发布对应关系

                                    if (etime > stime)
                                    {
                                        // Without the midnight wrap, xend is computed whenever aT
                                        // is in range, with no range check on ex itself.
                                        if (aT > stime && aT < etime)
                                        {
                                            x = 6 * this.zdDistance * (aT - stime);
                                            xend = 6 * this.zdDistance * (ex - stime);
                                        }
                                    }
                                    else if (etime < stime)
                                    {
                                        if (aT < stime && aT < etime)
                                        {
                                            x = 6 * this.zdDistance * (aT + 24 - stime);
                                        }
                                        else
                                        {
                                            if (aT > stime && aT < 24)
                                            {
                                                x = 6 * this.zdDistance * (aT - stime);
                                            }
                                        }
                                        // Across midnight, ex is mapped by the same rules as aT,
                                        // whether or not aT was in range.
                                        if (ex < stime && ex < etime)
                                        {
                                            xend = 6 * this.zdDistance * (ex + 24 - stime);
                                        }
                                        else
                                        {
                                            if (ex > stime && ex < 24)
                                            {
                                                xend = 6 * this.zdDistance * (ex - stime);
                                            }
                                        }
                                    }
                                    if (bG_cl == false)
                                    {
                                        // Horizontal line at the middle of POSITION2's row, from
                                        // the paired 3202 end time to this row's time.
                                        g.DrawLine(p_hong, new PointF(xend + xwidth, wct), new PointF(x + xwidth, wct));
                                    }
                                    // Mirrors type 10: the diagonal comes from half a column to
                                    // the right, the circle sits right of x, and the minute digit
                                    // sits left of it.
                                    g.DrawLine(p_hong, x + zdDistance / 2 + xwidth, wzt - zdHight, x + xwidth, wzt);
                                    g.DrawLine(p_hong, x + xwidth, wzt, x + xwidth, wct);

                                    g.DrawString(xsdm, new Font("Arial", 10), p_hong.Brush, new PointF(x + zdDistance / 2 + xwidth - 15, wzt - zdHight - 10));
                                    g.DrawEllipse(p_hong, new RectangleF(new PointF(x + xwidth, wzt - zdDistance / 2 + 7), new SizeF(zdDistance, zdDistance)));
                                    g.DrawString((aa.Minute % 10).ToString(), new Font("Arial", 10), p_hong.Brush, new PointF(x + xwidth - 15, wzt));

                                    //开始发布
                                    if (bG_cl == false && bG_lx != "GJH")
                                    {
                                        string detail = dtStream.Select("STREAM_ID='" + bG_lx + "'")[0]["DETAIL"].ToString();
                                        string[] lines = detail.Split('.');

                                        // The trailing '.' is skipped the same way as in the type
                                        // 10 DETAIL loop.
                                        for (int i = 0; i < lines.Length - 1; i++)
                                        {
                                            g.DrawString(lines[i], new Font("宋体", 10), p_hong.Brush, new PointF(x + xwidth, wzt + 30 + i * 15));
                                        }
                                    }
                                    //发布结束

                                    DataRow[] drgowz = dtPrev.Select("CONTENT='" + dr["BZ"].ToString() + "' and type='3202'");
                                    if (drgowz.Length == 1)
                                    {
                                        string gowzt = drgowz[0]["POSITION"].ToString();
                                        float gowzx = 0;
                                        float gowzy = 0;
                                        if (dicGS.ContainsKey(gowzt))
                                        {
                                            gowzy = dicGS[gowzt] + zdHight / 2;
                                            gowzx = 0;
                                        }
                                        g.DrawString(drgowz[0]["CONTENT"].ToString(), new Font("宋体", 10), p_hong.Brush, new PointF(gowzx, gowzy));
                                        g.DrawLine(p_hong, new PointF(gowzx + xwidth, gowzy), new PointF(x + xwidth, gowzy));
                                    }
                                }
                                break;
                        }


                        // TYPE 31xx and 3200 rows draw a wave along POSITION1 from START_TIME to
                        // END_TIME.
                        if (dr["TYPE"].ToString().StartsWith("31") || dr["TYPE"].ToString() == "3200")
                        {
                            aa = Convert.ToDateTime(dr["START_TIME"]);
                            bb = Convert.ToDateTime(dr["END_TIME"]);
                            bzt = dr["POSITION1"].ToString();
                            xsdm = dr["bz"].ToString();
                            // Black is kept only when dtLX has no row for this TYPE, and in that
                            // case the label is empty too.
                            Pen p_ = new Pen(Brushes.Black);
                            DataRow[] drlx = dtLX.Select("TYPE='" + dr["TYPE"].ToString() + "'");
                            if (drlx.Length > 0)
                            {
                                ct = drlx[0]["XSDM"].ToString();
                                if (drlx[0]["SUBTYPE"].ToString() == "1")
                                {
                                    p_ = p_blue;
                                }
                                else
                                {
                                    p_ = p_hong;
                                }
                            }
                            else
                            {
                                ct = "";
                            }
                            bool su = false;
                            if (dicGS.ContainsKey(bzt))
                            {
                                // Example for three rows on one POSITION1: dicTemp gives 0, 1 and
                                // 2, so the first and third marks sit near the row's top and the
                                // second near its bottom.
                                if (dicTemp.ContainsKey(dr["POSITION1"].ToString()))
                                {
                                    dicTemp[dr["POSITION1"].ToString()] = dicTemp[dr["POSITION1"].ToString()] + 1;
                                }
                                else
                                {
                                    dicTemp.Add(dr["POSITION1"].ToString(), 0);
                                }
                                // The mark starts 5 pixels below the row's top. Odd counts move it
                                // down by zdHight - 10, which puts it 5 pixels above the next
                                // row's top.
                                float wzt = dicGS[bzt] + 5;
                                float aTime = aa.Hour + Convert.ToSingle(aa.Minute) / 60;
                                float bTime = bb.Hour + Convert.ToSingle(bb.Minute) / 60;
                                if (dicTemp[dr["POSITION1"].ToString()] % 2 == 1)
                                {
                                    wzt = wzt + zdHight - 10;
                                    su = true;
                                }
                                // Without the midnight wrap there is no range check, so times
                                // before Stime give a negative x and times after Etime go past the
                                // right border.
                                if (etime > stime)
                                {

                                    float ax = 6 * this.zdDistance * (aTime - stime);
                                    float bx = 6 * this.zdDistance * (bTime - stime);
                                    // The wave uses wavelength 16 and crest 4 in drawWave.
                                    drawWave(g, new PointF(ax + xwidth, wzt), new PointF(bx + xwidth, wzt), 16, 4, p_);
                                    // Both tick variants cover the same band at the end x, from
                                    // row top + 5 to row top + zdHight - 5. Example: with zdHight
                                    // 30 and top 60, the upper mark sits at 65 with a tick down to
                                    // 85, and the lower mark sits at 85 with a tick up to 65. The
                                    // label is centred on (ax + bx)/2 + xwidth - 10.
                                    if (su)
                                    {
                                        g.DrawLine(p_, bx + xwidth, wzt - zdHight + 10, bx + xwidth, wzt);
                                        g.DrawString(ct, new Font("宋体", 10), p_.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 10, wzt - zdHight + 5));
                                    }
                                    else
                                    {
                                        g.DrawLine(p_, bx + xwidth, wzt, bx + xwidth, wzt + zdHight - 10);
                                        g.DrawString(ct, new Font("宋体", 10), p_.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 10, wzt + 5)); ;
                                    }
                                }
                                else if (etime < stime)
                                {
                                    // Across midnight, ax and bx use the same mapping as type 10
                                    // rows, and a time outside the span leaves its x at 0.
                                    float ax = 0;
                                    float bx = 0;
                                    if (aTime < stime && aTime < etime)
                                    {
                                        ax = 6 * this.zdDistance * (aTime + 24 - stime);
                                    }
                                    else
                                    {
                                        if (aTime > stime && aTime < 24)
                                        {
                                            ax = 6 * this.zdDistance * (aTime - stime);
                                        }
                                    }
                                    if (bTime < stime && bTime < etime)
                                    {
                                        bx = 6 * this.zdDistance * (bTime + 24 - stime);
                                    }
                                    else
                                    {
                                        if (bTime > stime && bTime < 24)
                                        {
                                            bx = 6 * this.zdDistance * (bTime - stime);
                                        }
                                    }
                                    drawWave(g, new PointF(ax + xwidth, wzt), new PointF(bx + xwidth, wzt), 16, 4, p_);
                                    if (su)
                                    {
                                        g.DrawLine(p_, bx + xwidth, wzt - zdHight + 10, bx + xwidth, wzt);
                                        g.DrawString(ct, new Font("宋体", 10), p_.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 10, wzt - zdHight + 5));
                                    }
                                    else
                                    {
                                        g.DrawLine(p_, bx + xwidth, wzt, bx + xwidth, wzt + zdHight - 10);
                                        g.DrawString(ct, new Font("宋体", 10), p_.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 10, wzt + 5)); ;
                                    }
                                }
                            }

                        }


                        // Other 32xx types (all except 3200) draw a straight blue line on
                        // POSITION1 with a label of XSDM plus BZ.
                        if (dr["TYPE"].ToString().StartsWith("32") && dr["TYPE"].ToString() != "3200")
                        {
                            aa = Convert.ToDateTime(dr["START_TIME"]);
                            bb = Convert.ToDateTime(dr["END_TIME"]);
                            bzt = dr["POSITION1"].ToString();
                            xsdm = dr["bz"].ToString();
                            bool su = false;
                            DataRow[] drlx = dtLX.Select("TYPE='" + dr["TYPE"].ToString() + "'");
                            if (drlx.Length > 0)
                            {
                                ct = drlx[0]["XSDM"].ToString() + dr["BZ"].ToString();
                            }
                            else
                            {
                                ct = "";
                            }
                            if (dicGS.ContainsKey(bzt))
                            {
                                if (dicTemp.ContainsKey(dr["POSITION1"].ToString()))
                                {
                                    dicTemp[dr["POSITION1"].ToString()] = dicTemp[dr["POSITION1"].ToString()] + 1;
                                }
                                else
                                {
                                    dicTemp.Add(dr["POSITION1"].ToString(), 0);
                                }
                                float wzt = dicGS[bzt] + 5;
                                float aTime = aa.Hour + Convert.ToSingle(aa.Minute) / 60;
                                float bTime = bb.Hour + Convert.ToSingle(bb.Minute) / 60;
                                if (dicTemp[dr["POSITION1"].ToString()] % 2 == 1)
                                {
                                    wzt = wzt + zdHight - 10;
                                    su = true;
                                }
                                if (etime > stime)
                                {

                                    // There is no range check here either, so out-of-span times
                                    // fall outside the grid, as in the 31xx branch.
                                    float ax = 6 * this.zdDistance * (aTime - stime);
                                    float bx = 6 * this.zdDistance * (bTime - stime);
                                    g.DrawLine(p_blue, new PointF(ax + xwidth, wzt), new PointF(bx + xwidth, wzt));

                                    if (dr["TYPE"].ToString() == "3201") //接车
                                    {

                                        // Finds this BZ's type 10 row, and exactly one must match.
                                        // Its POSITION2 middle and START_TIME fix a horizontal
                                        // line that ends at this row's end x, followed by a
                                        // vertical down to maxh.
                                        DataRow[] drs = dtBody.Select("BZ='" + dr["BZ"].ToString() + "' and type='10'", "START_TIME DESC");
                                        if (drs.Length == 1)
                                        {
                                            aa = Convert.ToDateTime(drs[0]["START_TIME"]);
                                            bzt = drs[0]["POSITION1"].ToString();
                                            string ctPos = drs[0]["POSITION2"].ToString();
                                            float ax_1 = 0;
                                            float ct_1 = 0;
                                            // If either position is missing, ct_1 and ax_1 stay 0,
                                            // and the horizontal line runs along the top edge from
                                            // the margin.
                                            if (dicGS.ContainsKey(bzt) && dicGS.ContainsKey(ctPos))
                                            {
                                                ct_1 = dicGS[ctPos] + zdHight / 2;
                                                float sTime = aa.Hour + Convert.ToSingle(aa.Minute) / 60;
                                                ax_1 = 6 * this.zdDistance * (sTime - stime);
                                            }
                                            //写入问路发布对应关系还原
                                            try
                                            {
                                                // Sets TIME on the type 10 row's stream row to this
                                                // row's END_TIME, but only while it is empty, so the
                                                // save happens once. If that stream row does not
                                                // exist yet, the lookup throws, the catch skips the
                                                // save, and a later paint tries again.
                                                DataRow drPost = dtStream.Select("STREAM_ID='" + drs[0]["CONTENT_TYPE"].ToString() + "'")[0];
                                                if (drPost["TIME"] == DBNull.Value)
                                                {
                                                    drPost["TIME"] = dr["END_TIME"];
                                                    DataTable dt5 = dtStream.Clone();
                                                    dt5.ImportRow(drPost);
                                                    dtStream.AcceptChanges();
                                                    Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dt5);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            //写入问路发布对应关系还原
                                            g.DrawLine(p_blue, new PointF(ax_1 + xwidth, ct_1), new PointF(bx + xwidth, ct_1));
                                            g.DrawLine(p_blue, new PointF(bx + xwidth, ct_1), new PointF(bx + xwidth, maxh));
                                        }
                                        // The dtPrev lead-in for type 10 is drawn like the one for
                                        // type 20, plus a vertical down to maxh. Its DETAIL names
                                        // the stream row whose empty TIME gets this END_TIME.
                                        DataRow[] drgowz = dtPrev.Select("CONTENT='" + dr["BZ"].ToString() + "' and type='10'");
                                        if (drgowz.Length == 1)
                                        {
                                            string gowzt = drgowz[0]["POSITION"].ToString();
                                            float gowzx = 0;
                                            float gowzy = 0;
                                            if (dicGS.ContainsKey(gowzt))
                                            {
                                                gowzy = dicGS[gowzt] + zdHight / 2;
                                                gowzx = 0;
                                            }
                                            g.DrawString(drgowz[0]["CONTENT"].ToString(), new Font("宋体", 10), p_blue.Brush, new PointF(gowzx, gowzy));
                                            g.DrawLine(p_blue, new PointF(gowzx + xwidth, gowzy), new PointF(bx + xwidth, gowzy));
                                            g.DrawLine(p_blue, new PointF(bx + xwidth, gowzy), new PointF(bx + xwidth, maxh));
                                            //写入发布对应关系还原
                                            try
                                            {
                                                DataRow drPost1 = dtStream.Select("STREAM_ID='" + drgowz[0]["DETAIL"].ToString() + "'")[0];
                                                if (drPost1["TIME"] == DBNull.Value)
                                                {
                                                    drPost1["TIME"] = dr["END_TIME"];
                                                    DataTable dt52 = dtStream.Clone();
                                                    dt52.ImportRow(drPost1);
                                                    dtStream.AcceptChanges();
                                                    Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dt52);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            //写入发布对应关系
                                        }

                                    }
                                    else //LO
                                    {
                                        if (dr["TYPE"].ToString() == "3202") //发车
                                        {
                                            string ctPos = dr["POSITION2"].ToString();
                                            // If POSITION2 is not in dicGS, the lookup throws
                                            // KeyNotFoundException, and the catch only writes the
                                            // value to the console, so the vertical is skipped.
                                            try
                                            {
                                                float ct_1 = dicGS[ctPos] + zdHight / 2;
                                                g.DrawLine(p_hong, new PointF(bx + xwidth, maxh), new PointF(bx + xwidth, ct_1));
                                            }
                                            catch
                                            {
                                                Console.WriteLine(ctPos);
                                            }
                                            //描XX  发布发车
                                            if (dr["CONTENT_TYPE"].ToString() == "GJH")
                                            {

                                                // 'GJH' rows are processed once. Counts come from
                                                // the dtFBZW cache by QBID, or else from
                                                // Srv.bcf.Find with 'FB', BZ and END_TIME, whose
                                                // rows are then appended to dtFBZW.
                                                Dictionary<string, int> dicDF = new Dictionary<string, int>();
                                                DataRow[] d = dtFBZW.Select("QBID ='" + dr["CONTENT_ID"].ToString() + "'", "SWH");
                                                if (d.Length > 0)
                                                {
                                                    DataTable  dt = dtFBZW.Clone();
                                                    foreach (DataRow temp in d)
                                                    {
                                                        dt.ImportRow(temp);
                                                    }
                                                    dicDF = countStream(dicStream, dt);
                                                }
                                                else
                                                {
                                                    Result result = Srv.bcf.Find("zdMgr", Srv.OnlineUser.StationCode, "FB", new object[] { dr["BZ"].ToString(), Convert.ToDateTime(dr["END_TIME"]) });
                                                    DataTable  dtFB = (DataTable)result.Data;
                                                    if (dtFB.Rows.Count > 0)
                                                    {
                                                        dicDF = countStream(dicStream, dtFB);
                                                        foreach (DataRow row in dtFB.Rows)
                                                        {
                                                            dtFBZW.ImportRow(row);
                                                        }
                                                    }
                                                   
                                                }

                                                // Unlike type 10, no labels are drawn here. xx is
                                                // only saved, and the final stream pass draws it at
                                                // TIME.
                                                if (dicDF.Count > 0)
                                                {
                                                    string xx = "";
                                                    foreach (string s in dicDF.Keys)
                                                    {
                                                        if (dicDF[s] > 0)
                                                        {
                                                            string lcmcdf = dtGS.Select("PK='" + s + "'", "PK")[0]["TEXT"].ToString().Split(' ')[0];
                                                            xx = xx + lcmcdf + "/" + dicDF[s].ToString() + ".";
                                                        }
                                                    }
                                                    // The stream row gets TIME = END_TIME straight away,
                                                    // so from that moment the count pass subtracts its
                                                    // counts, because this body row's TYPE is not 10.
                                                    try
                                                    {
                                                        DataTable dtStreamUpdate = dtBody.Clone();
                                                        dr["CONTENT_TYPE"] = "L" + dr["LINEID"].ToString();
                                                        dtStreamUpdate.ImportRow(dr);
                                                        DataTable dtSstream1 = dtStream.Clone();
                                                        DataRow saveDr = dtStream.NewRow();
                                                        saveDr["PK"] = Srv.OnlineUser.StationCode + dr["TABLEID"].ToString() + dr["LINEID"].ToString();
                                                        saveDr["ZMLM"] = Srv.OnlineUser.StationCode;
                                                        saveDr["STREAM_ID"] = "L" + dr["LINEID"].ToString();
                                                        saveDr["LINE_ID"] = dr["LINEID"].ToString();
                                                        saveDr["TABLEID"] = dr["TABLEID"].ToString();
                                                        saveDr["DETAIL"] = xx;
                                                        saveDr["TIME"] = Convert.ToDateTime(dr["END_TIME"]);
                                                        dtStream.Rows.Add(saveDr);
                                                        dtSstream1.ImportRow(saveDr);
                                                        //更新
                                                        dtBody.AcceptChanges();
                                                        dtStream.AcceptChanges();
                                                        Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dtStreamUpdate, dtSstream1);
                                                    }
                                                    catch { }
                                                }
                                                else
                                                {
                                                    // With no counts, a stream row is still saved
                                                    // without DETAIL. CONTENT_TYPE therefore changes,
                                                    // and the row is not processed again.
                                                    DataTable dtStreamUpdate = dtBody.Clone();
                                                    dr["CONTENT_TYPE"] = "L" + dr["LINEID"].ToString();
                                                    dtStreamUpdate.ImportRow(dr);
                                                    DataTable dtSstream1 = dtStream.Clone();
                                                    DataRow saveDr = dtStream.NewRow();
                                                    saveDr["PK"] = Srv.OnlineUser.StationCode + dr["TABLEID"].ToString() + dr["LINEID"].ToString();
                                                    saveDr["ZMLM"] = Srv.OnlineUser.StationCode;
                                                    saveDr["STREAM_ID"] = "L" + dr["LINEID"].ToString();
                                                    saveDr["LINE_ID"] = dr["LINEID"].ToString();
                                                    saveDr["TABLEID"] = dr["TABLEID"].ToString();
                                                    saveDr["TIME"] = Convert.ToDateTime(dr["END_TIME"]);
                                                    dtStream.Rows.Add(saveDr);
                                                    dtSstream1.ImportRow(saveDr);
                                                    //更新
                                                    dtBody.AcceptChanges();
                                                    dtStream.AcceptChanges();
                                                    Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dtStreamUpdate, dtSstream1);


                                                }
                                            }

                                        }
                                    }
                                    
                                    
                                    string bzt_=""; //一次封锁斜线
                                    // Looks up POSITION1's REFLECT and draws the same span along
                                    // the top of the first DJQ row that shares it. POSITION1 must
                                    // be a dtGS PK, and that DJQ row's PK must be a dicGS key.
                                    DataRow[] fen=dtGS.Select("STATUS='DJQ' and REFLECT='"+dtGS.Select("PK='"+dr["POSITION1"].ToString()+"'")[0]["REFLECT"].ToString()+"'");
                                    if (fen.Length > 0)
                                    {
                                        bzt_ = fen[0]["PK"].ToString();
                                        g.DrawLine(p_blue, new PointF(ax + xwidth, dicGS[bzt_]), new PointF(bx + xwidth, dicGS[bzt_]));
                                    }
                                    // Same tick band as the 31xx branch, with the label 30 pixels
                                    // left of the span's centre.
                                    if (su)
                                    {
                                        g.DrawLine(p_blue, bx + xwidth, wzt - zdHight + 10, bx + xwidth, wzt);
                                        g.DrawString(ct, new Font("宋体", 10), p_blue.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 30, wzt - zdHight + 5));
                                    }
                                    else
                                    {
                                        g.DrawLine(p_blue, bx + xwidth, wzt, bx + xwidth, wzt + zdHight - 10);
                                        g.DrawString(ct, new Font("宋体", 10), p_blue.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 30, wzt + 5)); ;
                                    }
                                }
                                else if (etime < stime)
                                {
                                    // Across midnight, the code below repeats the branch above,
                                    // with times mapped as for type 10 rows.
                                    float ax = 0;
                                    float bx = 0;
                                    if (aTime < stime && aTime < etime)
                                    {
                                        ax = 6 * this.zdDistance * (aTime + 24 - stime);
                                    }
                                    else
                                    {
                                        if (aTime > stime && aTime < 24)
                                        {
                                            ax = 6 * this.zdDistance * (aTime - stime);
                                        }
                                    }
                                    if (bTime < stime && bTime < etime)
                                    {
                                        bx = 6 * this.zdDistance * (bTime + 24 - stime);
                                    }
                                    else
                                    {
                                        if (bTime > stime && bTime < 24)
                                        {
                                            bx = 6 * this.zdDistance * (bTime - stime);
                                        }
                                    }

                                    g.DrawLine(p_blue, new PointF(ax + xwidth, wzt), new PointF(bx + xwidth, wzt));


                                    if (dr["TYPE"].ToString() == "3201") //接车
                                    {

                                        // Unlike the non-wrapping branch, this lookup has no sort;
                                        // in both branches exactly one type 10 row must match.
                                        DataRow[] drs = dtBody.Select("BZ='" + dr["BZ"].ToString() + "' and type='10'");
                                        if (drs.Length == 1)
                                        {
                                            aa = Convert.ToDateTime(drs[0]["START_TIME"]);
                                            bzt = drs[0]["POSITION1"].ToString();
                                            string ctPos = drs[0]["POSITION2"].ToString();
                                            float ax_1 = 0;
                                            float ct_1 = 0;
                                            if (dicGS.ContainsKey(bzt) && dicGS.ContainsKey(ctPos))
                                            {
                                                ct_1 = dicGS[ctPos] + zdHight / 2;
                                                float sTime = aa.Hour + Convert.ToSingle(aa.Minute) / 60;
                                                // ax_1 uses the wrap mapping here, while the other
                                                // branch uses plain hours since Stime.
                                                if (sTime < stime && sTime < etime)
                                                {
                                                    ax_1 = 6 * this.zdDistance * (sTime + 24 - stime);
                                                }
                                                else
                                                {
                                                    if (sTime > stime && sTime < 24)
                                                    {
                                                        ax_1 = 6 * this.zdDistance * (sTime - stime);
                                                    }
                                                }
                                            }
                                            //写入问路发布对应关系还原
                                            try
                                            {
                                                DataRow drPost = dtStream.Select("STREAM_ID='" + drs[0]["CONTENT_TYPE"].ToString() + "'")[0];
                                                if (drPost["TIME"] == DBNull.Value)
                                                {
                                                    drPost["TIME"] = dr["END_TIME"];
                                                    DataTable dt52 = dtStream.Clone();
                                                    dt52.ImportRow(drPost);
                                                    dtStream.AcceptChanges();
                                                    Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dt52);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            //写入问路发布对应关系还原
                                            g.DrawLine(p_blue, new PointF(ax_1 + xwidth, ct_1), new PointF(bx + xwidth, ct_1));
                                            g.DrawLine(p_blue, new PointF(bx + xwidth, ct_1), new PointF(bx + xwidth, maxh));
                                        }
                                        // Same lead-in as in the non-wrapping branch, but here
                                        // TIME is filled before the lines are drawn.
                                        DataRow[] drgowz = dtPrev.Select("CONTENT='" + dr["BZ"].ToString() + "' and type='10'");
                                        if (drgowz.Length == 1)
                                        {
                                            string gowzt = drgowz[0]["POSITION"].ToString();
                                            float gowzx = 0;
                                            float gowzy = 0;
                                            if (dicGS.ContainsKey(gowzt))
                                            {
                                                gowzy = dicGS[gowzt] + zdHight / 2;
                                                gowzx = 0;
                                            }
                                            try
                                            {
                                                DataRow drPost1 = dtStream.Select("STREAM_ID='" + drgowz[0]["DETAIL"].ToString() + "'")[0];
                                                if (drPost1["TIME"] == DBNull.Value)
                                                {
                                                    drPost1["TIME"] = dr["END_TIME"];
                                                    DataTable dt52 = dtStream.Clone();
                                                    dt52.ImportRow(drPost1);
                                                    dtStream.AcceptChanges();
                                                    Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dt52);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            g.DrawString(drgowz[0]["CONTENT"].ToString(), new Font("宋体", 10), p_blue.Brush, new PointF(gowzx, gowzy));
                                            g.DrawLine(p_blue, new PointF(gowzx + xwidth, gowzy), new PointF(bx + xwidth, gowzy));
                                            g.DrawLine(p_blue, new PointF(bx + xwidth, gowzy), new PointF(bx + xwidth, maxh));
                                        }
                                    }
                                    else //LO
                                    {
                                        if (dr["TYPE"].ToString() == "3202") //发车
                                        {
                                            string ctPos = dr["POSITION2"].ToString();
                                            // As in the non-wrapping branch, a POSITION2 that is
                                            // not in dicGS only skips the line.
                                            try
                                            {
                                                float ct_1 = dicGS[ctPos] + zdHight / 2;
                                                g.DrawLine(p_hong, new PointF(bx + xwidth, maxh), new PointF(bx + xwidth, ct_1));
                                            }
                                            catch
                                            {
                                                Console.WriteLine(ctPos);
                                            }

                                            // Same one-time 'GJH' processing as in the
                                            // non-wrapping branch, with TIME set to END_TIME.
                                            if (dr["CONTENT_TYPE"].ToString() == "GJH")
                                            {

                                                Dictionary<string, int> dicDF = new Dictionary<string, int>();
                                                DataRow[] d = dtFBZW.Select("QBID ='" + dr["CONTENT_ID"].ToString() + "'", "SWH");
                                                if (d.Length > 0)
                                                {
                                                    DataTable   dt = dtFBZW.Clone();
                                                    foreach (DataRow temp in d)
                                                    {
                                                        dt.ImportRow(temp);
                                                    }
                                                    dicDF = countStream(dicStream, dt);
                                                }
                                                else
                                                {
                                                    Result result = Srv.bcf.Find("zdMgr", Srv.OnlineUser.StationCode, "FB", new object[] { dr["BZ"].ToString(), Convert.ToDateTime(dr["END_TIME"]) });
                                                    DataTable  dtFB = (DataTable)result.Data;
                                                    if (dtFB.Rows.Count > 0)
                                                    {
                                                        dicDF = countStream(dicStream, dtFB);
                                                        foreach (DataRow row in dtFB.Rows)
                                                        {
                                                            dtFBZW.ImportRow(row);
                                                        }
                                                    }
                                                
                                                }

                                                if (dicDF.Count > 0)
                                                {
                                                    string xx = "";
                                                    foreach (string s in dicDF.Keys)
                                                    {
                                                        if (dicDF[s] > 0)
                                                        {
                                                            string lcmcdf = dtGS.Select("PK='" + s + "'", "PK")[0]["TEXT"].ToString().Split(' ')[0];
                                                            xx = xx + lcmcdf + "/" + dicDF[s].ToString() + ".";
                                                        }
                                                    }
                                                    try
                                                    {
                                                        DataTable dtStreamUpdate = dtBody.Clone();
                                                        dr["CONTENT_TYPE"] = "L" + dr["LINEID"].ToString();
                                                        dtStreamUpdate.ImportRow(dr);
                                                        DataTable dtSstream1 = dtStream.Clone();
                                                        DataRow saveDr = dtStream.NewRow();
                                                        saveDr["PK"] = Srv.OnlineUser.StationCode + dr["TABLEID"].ToString() + dr["LINEID"].ToString();
                                                        saveDr["ZMLM"] = Srv.OnlineUser.StationCode;
                                                        saveDr["STREAM_ID"] = "L" + dr["LINEID"].ToString();
                                                        saveDr["LINE_ID"] = dr["LINEID"].ToString();
                                                        saveDr["TABLEID"] = dr["TABLEID"].ToString();
                                                        saveDr["DETAIL"] = xx;
                                                        saveDr["TIME"] = Convert.ToDateTime(dr["END_TIME"]);
                                                        dtStream.Rows.Add(saveDr);
                                                        dtSstream1.ImportRow(saveDr);
                                                        //更新
                                                        dtBody.AcceptChanges();
                                                        dtStream.AcceptChanges();
                                                        Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dtStreamUpdate, dtSstream1);
                                                    }
                                                    catch { }
                                                }
                                                else
                                                {
                                                    DataTable dtStreamUpdate = dtBody.Clone();
                                                    dr["CONTENT_TYPE"] = "L" + dr["LINEID"].ToString();
                                                    dtStreamUpdate.ImportRow(dr);
                                                    DataTable dtSstream1 = dtStream.Clone();
                                                    DataRow saveDr = dtStream.NewRow();
                                                    saveDr["PK"] = Srv.OnlineUser.StationCode + dr["TABLEID"].ToString() + dr["LINEID"].ToString();
                                                    saveDr["ZMLM"] = Srv.OnlineUser.StationCode;
                                                    saveDr["STREAM_ID"] = "L" + dr["LINEID"].ToString();
                                                    saveDr["LINE_ID"] = dr["LINEID"].ToString();
                                                    saveDr["TABLEID"] = dr["TABLEID"].ToString();
                                                    saveDr["TIME"] = Convert.ToDateTime(dr["END_TIME"]);
                                                    dtStream.Rows.Add(saveDr);
                                                    dtSstream1.ImportRow(saveDr);
                                                    //更新
                                                    dtBody.AcceptChanges();
                                                    dtStream.AcceptChanges();
                                                    Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dtStreamUpdate, dtSstream1);
                                                }


                                            }

                                        }
                                    }
                                    
                                    
                                    string bzt_="";
                                    // Same DJQ line as in the non-wrapping branch, with the same
                                    // lookup preconditions.
                                    DataRow[] fen=dtGS.Select("STATUS='DJQ' and REFLECT='"+dtGS.Select("PK='"+dr["POSITION1"].ToString()+"'")[0]["REFLECT"].ToString()+"'");
                                    if (fen.Length > 0)
                                    {
                                        bzt_ = fen[0]["PK"].ToString();
                                        g.DrawLine(p_blue, new PointF(ax + xwidth, dicGS[bzt_]), new PointF(bx + xwidth, dicGS[bzt_]));
                                    }
                                    if (su)
                                    {
                                        g.DrawLine(p_blue, bx + xwidth, wzt - zdHight + 10, bx + xwidth, wzt);
                                        g.DrawString(ct, new Font("宋体", 10), p_blue.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 30, wzt - zdHight + 5));
                                    }
                                    else
                                    {
                                        g.DrawLine(p_blue, bx + xwidth, wzt, bx + xwidth, wzt + zdHight - 10);
                                        g.DrawString(ct, new Font("宋体", 10), p_blue.Brush, new PointF((bx + ax + 2 * xwidth) / 2 - 30, wzt + 5)); ;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            //开始标深（此为接续站，血热了两个小时后再管进去了！！） 
            if (dtPrev.Rows.Count > 0)
            {
                // Vehicle counts are rebuilt on every paint. First every LL or LLE line name
                // starts at 0 (lines that share a name share its count). Then they are overwritten
                // with the starting counts from the dtPrev row whose POSITION is 'CL'. Its DETAIL
                // uses the same "name/count." format as a stream row.
                dicCL.Clear();
                // Unlike the layout queries, this one is not limited to the current station or
                // tabletype.
                DataRow[] drLl = dtGS.Select("STATUS='LL' or STATUS='LLE'", "TABLELEVEL");
                // Whenever dtPrev has rows, it must hold a row with POSITION 'CL', because index 0
                // is read.
                string[] cl = dtPrev.Select("POSITION='CL'")[0]["DETAIL"].ToString().Split('.');
                if (drLl.Length > 0)
                {
                    foreach (DataRow d in drLl)
                    {
                        dicCL[d["TEXT"].ToString().Split(' ')[0]] = 0;
                    }
                }
                // The trailing '.' leaves an empty last part, which the loop skips. Names in
                // DETAIL that are absent from dtGS are added to dicCL too.
                for (int c = 0; c < cl.Length - 1; c++)
                {
                    dicCL[cl[c].Split('/')[0]] = Convert.ToInt32(cl[c].Split('/')[1]);
                }
                foreach (string f in dicCL.Keys)
                {

                    // Each starting count is drawn at x 3 beside the row that dicCLHS maps its
                    // name to. Every key, including names that appear only in the CL DETAIL, must
                    // be a dicCLHS key whose PK is in dicGS.
                    g.DrawString(dicCL[f].ToString(), new Font("宋体", 10), p_blue.Brush, new PointF(3, dicGS[dicCLHS[f]] + 3));
                }
            }
            if (dtStream.Rows.Count > 0)
            {
                // Sorting by TIME replays stream rows in time order, so each label shows the
                // running total at that moment.
                DataRow[] liner = dtStream.Select("", "TIME");
                if (liner.Length > 0)
                {
                    foreach (DataRow temp in liner)
                    {
                        // Rows without TIME are skipped; a matching 3201 row or dtPrev entry fills
                        // TIME on some paint.
                        if (temp["TIME"] != DBNull.Value)
                        {
                            Pen pOb = p_hong;
                            string udLine = temp["LINE_ID"].ToString();
                            DateTime t = Convert.ToDateTime(temp["TIME"]);
                            // The dtBody row with the same LINEID decides the direction: TYPE '10'
                            // adds the counts and any other type subtracts them. Without one, a
                            // dtPrev row whose PK equals LINE_ID decides; with neither, the row is
                            // skipped.
                            DataRow[] port = dtBody.Select("LINEID='" + udLine + "'");
                            if (port.Length > 0)
                            {
                                string types = port[0]["TYPE"].ToString();
                                float aTime = t.Hour + Convert.ToSingle(t.Minute) / 60;
                                float tx = 0;
                                // Same time-to-x mapping as for type 10 rows, with out-of-span
                                // times landing at 0.
                                if (etime > stime)
                                {
                                    if (aTime > stime && aTime < etime)
                                    {
                                        tx = 6 * this.zdDistance * (aTime - stime);
                                    }
                                }
                                else if (etime < stime)
                                {
                                    if (aTime < stime && aTime < etime)
                                    {
                                        tx = 6 * this.zdDistance * (aTime + 24 - stime);
                                    }
                                    else
                                    {
                                        if (aTime > stime && aTime < 24)
                                        {
                                            tx = 6 * this.zdDistance * (aTime - stime);
                                        }
                                    }
                                }
                                string[] lines = temp["DETAIL"].ToString().Split('.');
                                for (int l = 0; l < lines.Length - 1; l++)
                                {
                                    // Example: with dicCL[X] = 5, a type 10 stream 'X/3.' draws 8
                                    // in blue at tx. A later departure stream 'X/2.' then draws 6
                                    // in salmon 20 pixels left of its tx, and 2 inside a 20-pixel
                                    // circle 40 pixels left.
                                    if (types == "10")
                                    {
                                        pOb = p_blue;
                                        // dicCL must already hold the name, because its current
                                        // value is read before the new value is written.
                                        dicCL[lines[l].Split('/')[0]] = Convert.ToInt32(lines[l].Split('/')[1]) + dicCL[lines[l].Split('/')[0]];

                                        g.DrawString(dicCL[lines[l].Split('/')[0]].ToString(), new Font("宋体", 10), pOb.Brush, new PointF(tx + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]] + 3));
                                    }
                                    else
                                    {

                                        pOb = p_hong;
                                        dicCL[lines[l].Split('/')[0]] = dicCL[lines[l].Split('/')[0]] - Convert.ToInt32(lines[l].Split('/')[1]);
                                        int wqs = Convert.ToInt32(lines[l].Split('/')[1]);
                                        g.DrawString(dicCL[lines[l].Split('/')[0]].ToString(), new Font("宋体", 10), pOb.Brush, new PointF(tx - 20 + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]] + 3));
                                        g.DrawString(wqs.ToString(), new Font("宋体", 10), pOb.Brush, new PointF(tx - 40 + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]]));
                                        g.DrawEllipse(pOb, new RectangleF(new PointF(tx - 43 + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]] - 5), new Size(20, 20)));

                                    }
                                }
                            }
                            else
                            {
                                // Fallback when no dtBody row has this LINEID; the direction then
                                // comes from the dtPrev row's TYPE.
                                DataRow[] hh = dtPrev.Select("PK='" + udLine + "'");
                                if(hh.Length>0){
                                string types = hh[0]["TYPE"].ToString();
                                float aTime = t.Hour + Convert.ToSingle(t.Minute) / 60;
                                float tx = 0;
                                if (etime > stime)
                                {
                                    if (aTime > stime && aTime < etime)
                                    {
                                        tx = 6 * this.zdDistance * (aTime - stime);
                                    }
                                }
                                else if (etime < stime)
                                {
                                    if (aTime < stime && aTime < etime)
                                    {
                                        tx = 6 * this.zdDistance * (aTime + 24 - stime);
                                    }
                                    else
                                    {
                                        if (aTime > stime && aTime < 24)
                                        {
                                            tx = 6 * this.zdDistance * (aTime - stime);
                                        }
                                    }
                                }
                                // Same add-or-subtract replay as in the dtBody case above.
                                string[] lines = temp["DETAIL"].ToString().Split('.');
                                for (int l = 0; l < lines.Length - 1; l++)
                                {
                                    if (types == "10")
                                    {
                                        pOb = p_blue;
                                        dicCL[lines[l].Split('/')[0]] = Convert.ToInt32(lines[l].Split('/')[1]) + dicCL[lines[l].Split('/')[0]];

                                        g.DrawString(dicCL[lines[l].Split('/')[0]].ToString(), new Font("宋体", 10), pOb.Brush, new PointF(tx + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]] + 3));
                                    }
                                    else
                                    {

                                        pOb = p_hong;
                                        dicCL[lines[l].Split('/')[0]] = dicCL[lines[l].Split('/')[0]] - Convert.ToInt32(lines[l].Split('/')[1]);
                                        int wqs = Convert.ToInt32(lines[l].Split('/')[1]);
                                        g.DrawString(dicCL[lines[l].Split('/')[0]].ToString(), new Font("宋体", 10), pOb.Brush, new PointF(tx - 20 + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]] + 3));
                                        g.DrawString(wqs.ToString(), new Font("宋体", 10), pOb.Brush, new PointF(tx - 40 + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]]));
                                        g.DrawEllipse(pOb, new RectangleF(new PointF(tx - 43 + xwidth, dicGS[dicCLHS[lines[l].Split('/')[0]]] - 5), new Size(20, 20)));

                                    }
                                }
                            }

                            }
                        }
                    }
                }
            }

        }
        #region IMessageFilter Members
        /// <summary>
        /// Returning true consumes message 522 before it reaches any window of the application, and
        /// every other message passes on.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 522)
                return true;
            return false;
        }

        #endregion

        /// <summary>
        /// 画波浪线
        /// </summary>
        /// <param name="g">绘图容器</param>
        /// <param name="a">起点（端点）</param>
        /// <param name="b">终点（端点）</param>
        /// <param name="wavelength">波长（为四等分值，例：16）即将 某两个波峰点之间 分成 16/4=4 四等分段;</param>
        /// <param name="crest">波峰高（垂直距离）</param>
        /// <param name="p">线条颜色</param>
        private void drawWave(Graphics g, PointF a, PointF b, int wavelength, int crest, Pen p)
        {
            // w is the spacing in pixels between points, wavelength / 4 in integer division, so 16
            // gives 4.
            int w = wavelength / 4;
            // wave is the number of spacings between the ends. If b is left of a, it is negative,
            // the loop adds no points, and the curve runs straight from a to b.
            float wave = (b.X - a.X) / w;
          
            List<PointF> PointFa = new List<PointF>();

            PointFa.Add(a);
            // Points are placed every w pixels from a.X, alternating by i % 2. Since i % 2 is only
            // ever 0 or 1, only the cases whose WX value is 0 or 1 can add a point. Example: with
            // a.X 100, b.X 130 and w 4, wave is 7.5, so i runs from 0 to 7 and adds points at 100
            // to 128 before b.
            for (int i = 0; i < wave; i++)
            {
                switch (i % 2)
                {
                    case (int)WX.H:PointFa.Add(new PointF(i * w + a.X, a.Y));break;
                    case (int)WX.PLUS: PointFa.Add(new PointF(i * w + a.X, a.Y - crest)); break;
                    case (int)WX.HH: PointFa.Add(new PointF(i * w + a.X, a.Y)); break;
                    case (int)WX.MINUS: PointFa.Add(new PointF(i * w + a.X, a.Y + crest)); break;
                }
               
            }
            PointFa.Add(b);
            // DrawCurve draws a cardinal spline through the points, which rounds the alternating
            // heights into a smooth wave.
            g.DrawCurve(p, PointFa.ToArray());
        }

        /// <summary>
        /// For each PK in dicStream, counts the rows of the given table that match that PK's filter
        /// expression through DataTable.Select. Example: if dicStream maps p1 to a filter that
        /// three rows match, the result holds p1 with 3. An empty dicStream gives an empty
        /// dictionary, which callers treat as nothing to label. The parameters hide the fields of
        /// the same names.
        /// </summary>
        private Dictionary<string, int> countStream(Dictionary<string, string> dicStream,DataTable dtZW)
        {
            Dictionary<string, int> dicDF = new Dictionary<string, int>();
            if (dicStream.Count > 0)
            {
                foreach (string s in dicStream.Keys)
                {
                    int c = dtZW.Select(dicStream[s]).Length;
                    dicDF.Add(s, c);
                }
            }
            return dicDF;
        }
    }
}
