/*
 * Drives the main form through Ui by choosing a shift, entering arrivals and engine jobs in
 * dialogs, painting the grid and dragging it, then checks the form's state and what the zdMgr
 * service returns. Served reads a shift's tables back by date and hour strings; the tests use
 * index 1 as the body rows and index 5 as the rows keyed by STREAM_ID. Every helper queues its
 * dialog answer with Ui.When before clicking the toolbar button, because the answer must be
 * waiting when the modal form shows. Drag and Raise call the controls' protected mouse handlers by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ixvonix.Client.AppPages_ZD;
using Ixvonix.Client.PresentationService;
using Ixvonix.Common;
using Xunit;

namespace ZD.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// The date passed to ChooseZone; the shift index given with it picks day (0) or night (1).
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        /// <summary>
        /// What the zdMgr stand-in holds now for a shift's table.
        /// </summary>
        public static List<DataTable> Served(string date, string stime, string etime)
        {
            // Hours are passed as Main holds them, with the end hour being the last hour inside
            // the shift: the day shift 07:00-19:00 is read with "7" and "18", and the night shift
            // with "19" and "6".
            return (List<DataTable>)Srv.bcf.Find("zdMgr", "Z01", date, new string[] { stime, etime, "张三", "张三" }).Data;
        }

        [Fact]
        public void OpeningTheChartBuildsItsPartsFromTheStationLayout()
        {
            // Disposing Ui asserts that no error was raised and that every queued answer was used,
            // so each test also fails on an uncaught exception.
            using (Ui ui = new Ui())
            {
                Assert.Equal("当前工作区：无", ui.ZoneLabel);
                // With an empty date, Get returns the station layout as the first table.
                DataTable layout = (DataTable)((List<DataTable>)Srv.bcf.Get("zdMgr", "Z01", "").Data)[0];
                // Every row is a top-level row or a child of one: their HIGH sum gives the grid's rows.
                int rows = layout.Rows.Cast<DataRow>().Sum(r => Convert.ToInt32(r["HIGH"]));
                // Grid height is the HIGH sum times the zdHight setting plus 20; for example, 12
                // rows at 25 pixels would give 320.
                Assert.Equal(rows * Convert.ToInt32(Srv.Configuration["zdHight"]) + 20, ui.Chart.cData.Height);
                Assert.Equal(ui.Chart.cData.Height, ui.Chart.cHead.Height);
                // The header keeps a fixed width and takes the grid's height.
                Assert.Equal(220, ui.Chart.cHead.Width);
                // The time strip spans the track header panel and the grid.
                Assert.Equal(Ui.Get<Panel>(ui.Chart, "pGS").Width + ui.Chart.cData.Width, ui.Chart.cTime.Width);
                Assert.NotNull(Ui.Get<ToolStripButton>(ui.Main, "tsbOK").Image);
                // Paints once with no zone chosen, so an empty chart must draw without throwing.
                ui.Paint();
            }
        }
            [Fact]
        public void ChoosingTheNightShiftOpensItsTableAndCancellingLeavesNoZone()
        {
            using (Ui ui = new Ui())
            {
                // Index 1 in the shift list is the night shift.
                ui.ChooseZone(new DateTime(2026, 11, 30), 1);
                Assert.Equal(19, ui.Main.Stime);
                // Main keeps 6, the last hour inside the shift, while the label shows 7:00 and the
                // grid's Etime is 7.
                Assert.Equal(6, ui.Main.Etime);
                Assert.Equal("当前工作区：2026-11-30 19:00-7:00 张三", ui.ZoneLabel);
                // TableID is the date as yyyyMMdd followed by the start hour padded to two digits,
                // so a 7:00 start ends in 07.
                Assert.Equal("2026113019", ui.Main.TableID);
                DataTable served = Served("2026-11-30", "19", "6")[1];
                Assert.NotEmpty(served.Rows);
                // The form's body holds the same rows, in the same order, as the service's body
                // table for that shift.
                Assert.Equal(served.Rows.Cast<DataRow>().Select(r => r["PK"]), ui.Main.DtBody.Rows.Cast<DataRow>().Select(r => r["PK"]));
                Assert.Equal(7, ui.Chart.cData.Etime);

                // Reopening the selector and cancelling clears the zone, even though a zone was
                // open.
                ui.When<ZD_SelectWorkZone>(f => Ui.Click(f, "btnCancel"));
                Ui.Click(ui.Main, "tsbOK");
                Assert.Equal("当前工作区：无", ui.ZoneLabel);
            }
        }

        [Fact]
        public void PaintingTheDayTablePublishesTheArrivalCountsAndReplaysThem()
        {
            using (Ui ui = new Ui())
            {
                // Same date, index 0: the day shift from 07:00.
                ui.ChooseZone(Day, 0);
                Assert.Equal("2026120107", ui.Main.TableID);
                // Painting is what publishes the arrival counts; the stream rows checked below are
                // read after it.
                ui.Paint();

                List<DataTable> served = Served("2026-12-01", "7", "18");
                DataRow request = served[1].Select("LINEID='10A1B141007'")[0];
                // A request whose counts are published names its stream: "L" followed by its
                // LINEID.
                Assert.Equal("L10A1B141007", request["CONTENT_TYPE"]);
                // The DBID consist QB001 holds three for 上海, one for 南京 and two for 本站; its
                // arrival (3201) ends at 09:30 and gives the stream its time.
                DataRow stream = served[5].Select("STREAM_ID='L10A1B141007'")[0];
                Assert.Equal("上海/3.南京/1.本站/2.", stream["DETAIL"]);
                Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), stream["TIME"]);
                // The request carried from the night arrives at 08:10 in this table.
                Assert.Equal(new DateTime(2026, 12, 1, 8, 10, 0), served[5].Select("STREAM_ID='L10A2B241011'")[0]["TIME"]);
                // The departure job's consist is taken off at its end.
                Assert.Equal("上海/2.南京/1.", served[5].Select("LINE_ID='320202140041020'")[0]["DETAIL"]);

                // A repaint reads the published counts back.
                ui.Paint();
                // A second paint reads the published counts back instead of publishing them again,
                // so the number of stream rows stays the same.
                Assert.Equal(served[5].Rows.Count, Served("2026-12-01", "7", "18")[5].Rows.Count);
            }
        }

        [Fact]
        public void PaintingTheNightShiftSkipsAnUnpublishedArrivalAndADepartureWithoutTrack()
        {
            using (Ui ui = new Ui())
            {
                ui.ChooseZone(Day, 1);
                // This arrival has no consist, so it has no counts to publish.
                EnterArrival(ui, "41071", new DateTime(2026, 12, 1, 20, 0, 0));
                ui.When<ZD_JCDT>(f =>
                {
                    // An arrival job for the train, with a full three-part plan.
                    DialogTests.AddJob(f, new DateTime(2026, 12, 1, 20, 10, 0), new DateTime(2026, 12, 1, 20, 40, 0), "接车作业", 0, "41071", "1001/1/2");
                    // A departure job with the plan "//", which leaves all three hook fields
                    // empty.
                    DialogTests.AddJob(f, new DateTime(2026, 12, 1, 20, 0, 0), new DateTime(2026, 12, 1, 20, 30, 0), "发车作业", 1, "41060", "//");
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(ui.Main, "tsbJC");
                ui.Paint();

                DataTable body = Served("2026-12-01", "19", "6")[1];
                // Each of the request (TYPE 10), its arrival job (3201) and the departure job
                // (3202) is saved once, and the paint that follows must not throw.
                Assert.Single(body.Select("BZ='41071' and TYPE='10'"));
                Assert.Single(body.Select("BZ='41071' and TYPE='3201'"));
                Assert.Single(body.Select("BZ='41060' and TYPE='3202'"));
            }
        }

        [Fact]
        public void PaintingFlowLinesThatShareAName()
        {
            using (Ui ui = new Ui(() =>
            {
                // Clone copies only the layout's columns, so the table saved holds just the added
                // flow line row.
                DataTable layout = ((List<DataTable>)Srv.bcf.Get("zdMgr", "Z01", "").Data)[0].Clone();
                layout.Rows.Add("C5", "Z01", "Table", "C", "C5", 1, "LL", "DZ='上海'", "上海 6道车流");
                Srv.bcf.Save("zdMgr", "Z01", "", layout);
            }))
            {
                // The seed runs before the form opens, so the chart is built with the extra row;
                // the test checks only that painting raises nothing.
                ui.ChooseZone(Day, 0);
                ui.Paint();
            }
        }

        [Fact]
        public void AnArrivalOfACarriedRequestWithoutCountsPaintsInTheDayAndInTheNightShift()
        {
            using (Ui ui = new Ui())
            {
                // The request is entered at 23:00 in the previous night's shift, handed over, and
                // then arrives at 07:20 in the day shift.
                ui.ChooseZone(new DateTime(2026, 11, 30), 1);
                CarryAnArrivalEnteredByHand(ui, "41070", new DateTime(2026, 11, 30, 23, 0, 0));
                ui.ChooseZone(Day, 0);
                ArriveAndPaint(ui, "41070", new DateTime(2026, 12, 1, 7, 20, 0));

                // The same case in the other direction: entered at 18:30 in the day shift, handed
                // over, and arriving at 19:20 at night.
                CarryAnArrivalEnteredByHand(ui, "41071", new DateTime(2026, 12, 1, 18, 30, 0));
                ui.ChooseZone(Day, 1);
                ArriveAndPaint(ui, "41071", new DateTime(2026, 12, 1, 19, 20, 0));
            }
        }

        /// <summary>
        /// Enters an arrival in 列车到发, with the default direction and track and no consist.
        /// </summary>
        private static void EnterArrival(Ui ui, string train, DateTime at)
        {
            // Only the train and time are set; direction, track and consist keep the dialog's
            // defaults. btnSave lists the record and btnOK sends it.
            ui.When<ZD_LCJF>(f =>
            {
                Ui.Click(f, "btnNEW");
                Ui.Get<TextBox>(f, "tbCC").Text = train;
                Ui.Get<DateTimePicker>(f, "dtpTime").Value = at;
                Ui.Click(f, "btnSave");
                Ui.Click(f, "btnOK");
            });
            Ui.Click(ui.Main, "tsbDF");
        }

        /// <summary>
        /// An arrival with no consist publishes no counts; the table is then handed over with it.
        /// </summary>
        private static void CarryAnArrivalEnteredByHand(Ui ui, string train, DateTime at)
        {
            EnterArrival(ui, train, at);
            // Confirming the hand-over dialog through tsbSave passes the table on, together with
            // the arrival that has no counts.
            ui.When<ZD_GB>(f => Ui.Click(f, "btnOK"));
            Ui.Click(ui.Main, "tsbSave");
        }

        private static void ArriveAndPaint(Ui ui, string train, DateTime at)
        {
            ui.When<ZD_JCDT>(f =>
            {
                // A 20-minute arrival job on the first engine, with the default empty plan.
                DialogTests.AddJob(f, at, at.AddMinutes(20), "接车作业", 0, train);
                Ui.Click(f, "btnOK");
            });
            Ui.Click(ui.Main, "tsbJC");
            // After the save, the form's body must hold exactly one arrival job for the train,
            // even though the request published no counts.
            Assert.Single(ui.Main.DtBody.Select("TYPE='3201' and BZ='" + train + "'"));
            ui.Paint();
        }

        [Fact]
        public void DraggingPansTheChartWithinTheScrollRange()
        {
            using (Ui ui = new Ui())
            {
                ZD_JSZYB chart = ui.Chart;
                // A drag of (-60, -30) moves the grid by the same amount; the header follows only
                // vertically and the time strip only horizontally.
                Drag(chart.cData, new Point(100, 100), new Point(40, 70));
                Assert.Equal(new Point(-60, -30), chart.cData.Location);
                Assert.Equal(new Point(0, -30), chart.cHead.Location);
                Assert.Equal(new Point(-60, 0), chart.cTime.Location);

                // Past the start the bars stop at 0.
                Drag(chart.cData, new Point(10, 10), new Point(500, 500));
                Assert.Equal(new Point(0, 0), chart.cData.Location);

                // Past the end the grid's last hour and row stand at the edges of the window's chart area.
                Drag(chart.cData, new Point(3000, 3000), new Point(0, 0));
                // The limit is the chart area's client size less the scroll bar's thickness on
                // that side.
                Panel area = Ui.Get<Panel>(chart, "pDATA");
                Assert.Equal(area.ClientSize.Width - Ui.Get<VScrollBar>(chart, "vScrollBar").Width, chart.cData.Right);
                Assert.Equal(area.ClientSize.Height - Ui.Get<HScrollBar>(chart, "hScrollBar").Height, chart.cData.Bottom);

                // In a window larger than the grid there is nothing to pan.
                ui.Main.ClientSize = new Size(chart.cData.Width + 600, chart.cData.Height + 400);
                Drag(chart.cData, new Point(100, 100), new Point(40, 70));
                Drag(chart.cData, new Point(40, 70), new Point(100, 100));
                Assert.Equal(new Point(0, 0), chart.cData.Location);
            }
        }

        /// <summary>
        /// Down, move and up with the left button, so the handlers see one complete
        /// press-drag-release.
        /// </summary>
        private static void Drag(Control c, Point from, Point to)
        {
            Raise(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Raise(c, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Raise(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        public static void Raise(Control c, string handler, EventArgs e)
        {
            // Looks up the non-public instance handler by name on the control's runtime type and
            // invokes it with e; a name that matches no method makes Invoke run on null.
            c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        [Fact]
        public void RefreshRepaintsTheChart()
        {
            using (Ui ui = new Ui())
            {
                ZD_JSZYB chart = ui.Chart;
                bool invalidated = false;
                // Subscribed before tsbOpen is clicked, so the flag shows that the refresh
                // invalidated the grid.
                chart.cData.Invalidated += delegate { invalidated = true; };
                Drag(chart.cData, new Point(100, 100), new Point(40, 70));
                Ui.Click(ui.Main, "tsbOpen");
                Assert.True(invalidated);
                // The grid stays where the drag left it, under the time strip and beside the header.
                Assert.Equal(new Point(-60, -30), chart.cData.Location);
                Assert.Equal(chart.cData.Left, chart.cTime.Left);
                Assert.Equal(chart.cData.Top, chart.cHead.Top);
            }
        }
    }
}
