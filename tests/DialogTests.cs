/*
 * Tests the dialogs opened from the main toolbar: the zone selector, the arrival list ZD_LCJF
 * (tsbDF), the engine job dialog ZD_JCDT (tsbJC) and the hand-over dialog ZD_GB (tsbSave). Each
 * test queues its answer with Ui.When, clicks the button, and after the modal form closes checks
 * ui.Messages, the form's tables and ChartTests.Served. A server refusal is forced with
 * Ui.RenameServedTable, which renames BODY so that Save turns body rows down; the name is restored
 * before the dialog is confirmed again. AddJob is shared with ChartTests.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ixvonix.Client.AppPages_ZD;
using Xunit;

namespace ZD.Tests
{
    public class DialogTests
    {
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        [Fact]
        public void TrainArrivalsWithoutAWorkZoneWarnsAndOpensTheZoneSelector()
        {
            using (Ui ui = new Ui())
            {
                bool opened = false;
                ui.When<ZD_SelectWorkZone>(f => { opened = true; Ui.Click(f, "btnCancel"); });
                // With no zone chosen, tsbDF only warns and opens the zone selector, which the
                // queued answer cancels.
                Ui.Click(ui.Main, "tsbDF");
                Assert.Contains(ui.Messages, m => m.Contains("请先选择工作区"));
                Assert.True(opened);
            }
        }

        [Fact]
        public void ANewArrivalIsSavedAndTheChartStillPaints()
        {
            using (Ui ui = new Ui())
            {
                ui.ChooseZone(Day, 0);
                ui.When<ZD_LCJF>(f =>
                {
                    Ui.Click(f, "btnNEW");
                    Ui.Get<TextBox>(f, "tbCC").Text = "41099";
                    Ui.Get<ComboBox>(f, "cbDF").SelectedIndex = 0;
                    Ui.Get<ComboBox>(f, "cbFX").SelectedIndex = 0;
                    Ui.Get<ComboBox>(f, "cbGD").SelectedIndex = 1;
                    // btnSave only lists the record; nothing reaches the service until btnOK.
                    Ui.Get<DateTimePicker>(f, "dtpTime").Value = new DateTime(2026, 12, 1, 16, 0, 0);
                    Ui.Click(f, "btnSave");
                    // The new record can be picked and changed again before it is sent.
                    ListView list = Ui.Get<ListView>(f, "lvZD");
                    // ItemActivate loads the selected item back into the fields, so the next
                    // btnSave changes that record instead of adding one.
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "41099").Selected = true;
                    ChartTests.Raise(list, "OnItemActivate", EventArgs.Empty);
                    Ui.Get<DateTimePicker>(f, "dtpTime").Value = new DateTime(2026, 12, 1, 16, 30, 0);
                    Ui.Click(f, "btnSave");
                    // So can a record the server gave.
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "41099").Selected = false;
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "41007").Selected = true;
                    ChartTests.Raise(list, "OnItemActivate", EventArgs.Empty);
                    Ui.Get<DateTimePicker>(f, "dtpTime").Value = new DateTime(2026, 12, 1, 8, 25, 0);
                    Ui.Click(f, "btnSave");
                    // A save the server refuses keeps the dialog open and the chart's table as it was.
                    Ui.RenameServedTable("BODY", "BODY0");
                    Ui.Click(f, "btnOK");
                    Ui.RenameServedTable("BODY0", "BODY");
                    Assert.True(f.Visible);
                    // The refused save adds nothing to the form's body; the second btnOK succeeds
                    // and closes the dialog, so the messages hold both the failure and the
                    // success.
                    Assert.Empty(ui.Main.DtBody.Select("BZ='41099'"));
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(ui.Main, "tsbDF");
                Assert.Contains(ui.Messages, m => m.Contains("数据保存失败"));
                Assert.Contains(ui.Messages, m => m.Contains("数据保存成功"));
                Assert.Single(ui.Main.DtBody.Select("BZ='41099'"));
                Assert.Equal(new DateTime(2026, 12, 1, 8, 25, 0), ui.Main.DtBody.Select("BZ='41007' and TYPE='10'").Single()["START_TIME"]);

                // The PK is the station code, the shift's TableID and the LINEID run together.
                DataRow saved = ChartTests.Served("2026-12-01", "7", "18")[1].Select("PK='Z01202612010710A1B241099'").Single();
                Assert.Equal(new DateTime(2026, 12, 1, 16, 30, 0), saved["START_TIME"]);
                Assert.Equal(new DateTime(2026, 12, 1, 8, 25, 0), ChartTests.Served("2026-12-01", "7", "18")[1].Select("BZ='41007' and TYPE='10'").Single()["START_TIME"]);
                Assert.Equal("10A1B241099", saved["LINEID"]);
                // A record entered with no consist gets CONTENT_TYPE "DBID" instead of a stream
                // name.
                Assert.Equal("DBID", saved["CONTENT_TYPE"]);
                ui.Paint();
            }
        }

        [Fact]
        public void ChangingAPublishedArrivalsCountSavesItsStream()
        {
            using (Ui ui = new Ui())
            {
                ui.ChooseZone(Day, 0);
                ui.When<ZD_LCJF>(f =>
                {
                    ListView list = Ui.Get<ListView>(f, "lvZD");
                    // Selecting an item fills the tlp grid with its counts, one named control per
                    // destination.
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "41015").Selected = true;
                    TableLayoutPanel counts = Ui.Get<TableLayoutPanel>(f, "tlp");
                    Assert.Equal("4", counts.Controls["南京"].Text);
                    counts.Controls["南京"].Text = "5";
                    // btnCLOK stores the counts at once: the dialog is then cancelled, yet the
                    // stream is saved and the message shows.
                    Ui.Click(f, "btnCLOK");
                    // A train without counts shows 0s, and 确认 then leaves 41015's counts alone.
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "41015").Selected = false;
                    // 41020 is listed twice, so SubItems[4], its MM-dd HH:mm time, picks the 15:00
                    // one.
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "41020" && i.SubItems[4].Text == "12-01 15:00").Selected = true;
                    Assert.Equal("0", counts.Controls["南京"].Text);
                    Ui.Click(f, "btnCLOK");
                    Ui.Click(f, "btnCancel");
                });
                Ui.Click(ui.Main, "tsbDF");
                Assert.Contains(ui.Messages, m => m.Contains("车流数据存储成功"));
                Assert.Equal("南京/5.杭州/1.本站/2.", ChartTests.Served("2026-12-01", "7", "18")[5].Select("STREAM_ID='L10A1B341015'")[0]["DETAIL"]);
            }
        }

        [Fact]
        public void EngineJobsAreClippedToTheShiftAndSaved()
        {
            using (Ui ui = new Ui())
            {
                ui.ChooseZone(Day, 0);
                ui.When<ZD_JCDT>(f =>
                {
                    ListView list = Ui.Get<ListView>(f, "lvDJDT");
                    // Starts before the 07:00 shift start: listed from the start with its type name.
                    AddJob(f, new DateTime(2026, 12, 1, 6, 30, 0), new DateTime(2026, 12, 1, 7, 45, 0));
                    // The new job is the last item: its text is the start, SubItems[1] the end and
                    // SubItems[2] the type name.
                    ListViewItem early = list.Items[list.Items.Count - 1];
                    Assert.Equal("12-01 07:00", early.Text);
                    Assert.Equal("调车作业", early.SubItems[2].Text);
                    // Ends after the shift's end at 19:00: listed up to it.
                    AddJob(f, new DateTime(2026, 12, 1, 17, 30, 0), new DateTime(2026, 12, 1, 19, 30, 0));
                    Assert.Equal("12-01 19:00", list.Items[list.Items.Count - 1].SubItems[1].Text);
                    // Inside the shift's last hour: kept whole.
                    AddJob(f, new DateTime(2026, 12, 1, 18, 10, 0), new DateTime(2026, 12, 1, 18, 40, 0));
                    // From the shift's start, over the whole shift, up to the shift's end.
                    AddJob(f, new DateTime(2026, 12, 1, 7, 0, 0), new DateTime(2026, 12, 1, 7, 40, 0), train: "J2");
                    // A job from 06:00 to 20:00 is clipped at both ends, to 07:00-19:00.
                    AddJob(f, new DateTime(2026, 12, 1, 6, 0, 0), new DateTime(2026, 12, 1, 20, 0, 0), train: "J2");
                    AddJob(f, new DateTime(2026, 12, 1, 18, 20, 0), new DateTime(2026, 12, 1, 19, 0, 0), train: "J2");
                    // A save the server refuses keeps the dialog open and the chart's table as it was.
                    Ui.RenameServedTable("BODY", "BODY0");
                    Ui.Click(f, "btnOK");
                    Ui.RenameServedTable("BODY0", "BODY");
                    Assert.True(f.Visible);
                    Assert.Empty(ui.Main.DtBody.Select("BZ='J1'"));
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(ui.Main, "tsbJC");
                Assert.Contains(ui.Messages, m => m.Contains("数据保存失败"));
                // After the refused save and the one that succeeds, the form holds six J rows:
                // three for J1 and three for J2.
                Assert.Equal(6, ui.Main.DtBody.Select("BZ like 'J*'").Length);

                // Jobs of the default type 调车作业 are saved with TYPE 3203; sorted by start, they
                // are the 07:00 job clipped at its start, the 17:30 job clipped to 19:00, and the
                // 18:10-18:40 job kept whole.
                DataRow[] jobs = ChartTests.Served("2026-12-01", "7", "18")[1].Select("TYPE='3203' and BZ='J1'", "START_TIME");
                Assert.Equal(3, jobs.Length);
                Assert.Equal(new DateTime(2026, 12, 1, 7, 0, 0), jobs[0]["START_TIME"]);
                Assert.Equal(new DateTime(2026, 12, 1, 19, 0, 0), jobs[1]["END_TIME"]);
                Assert.Equal(new DateTime(2026, 12, 1, 18, 40, 0), jobs[2]["END_TIME"]);
                // Engine index 0 is saved as D1 in POSITION1.
                Assert.Equal("D1", jobs[0]["POSITION1"]);
                Assert.Equal(new[] { "07:00-07:40", "07:00-19:00", "18:20-19:00" }, ChartTests.Served("2026-12-01", "7", "18")[1].Select("BZ='J2'", "START_TIME,END_TIME")
                    .Select(r => ((DateTime)r["START_TIME"]).ToString("HH:mm") + "-" + ((DateTime)r["END_TIME"]).ToString("HH:mm")));
                ui.Paint();
            }
        }

        /// <summary>
        /// The type must match one of cbType's items. The plan is split on '/' into three hook
        /// fields and needs at least two slashes, or hooks[1] or hooks[2] is out of range; "//"
        /// gives three empty strings.
        /// </summary>
        public static void AddJob(ZD_JCDT f, DateTime start, DateTime end, string type = "调车作业", int engine = 0, string train = "J1", string plan = "//")
        {
            Ui.Click(f, "btnNew");
            Ui.Get<DateTimePicker>(f, "dtpStart").Value = start;
            Ui.Get<DateTimePicker>(f, "dtpEnd").Value = end;
            Ui.Get<ComboBox>(f, "cbType").SelectedItem = type;
            Ui.Get<ComboBox>(f, "cbDJ").SelectedIndex = engine;
            Ui.Get<TextBox>(f, "tbCC").Text = train;
            string[] hooks = plan.Split('/');
            Ui.Get<TextBox>(f, "tbGJH").Text = hooks[0];
            Ui.Get<TextBox>(f, "tbGS").Text = hooks[1];
            Ui.Get<TextBox>(f, "tbGE").Text = hooks[2];
            Ui.Click(f, "btnSave");
        }

        [Fact]
        public void TrainArrivalsListADepartureJobThatNamesNoTrack()
        {
            using (Ui ui = new Ui())
            {
                ui.ChooseZone(Day, 0);
                ui.When<ZD_JCDT>(f =>
                {
                    // A departure job whose plan names hook tracks 11 and 12.
                    AddJob(f, new DateTime(2026, 12, 1, 17, 15, 0), new DateTime(2026, 12, 1, 17, 45, 0), "发车作业", 0, "41060", "1001/11/12");
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(ui.Main, "tsbJC");
                ListViewItem[] listed = null;
                ui.When<ZD_LCJF>(f =>
                {
                    listed = Ui.Get<ListView>(f, "lvZD").Items.Cast<ListViewItem>().ToArray();
                    Ui.Click(f, "btnCancel");
                });
                Ui.Click(ui.Main, "tsbDF");
                // The arrival list holds seven items, including the departure built from the job;
                // its fourth column, the track, is empty.
                Assert.Equal(7, listed.Length);
                Assert.Equal(new[] { "41060", "F", "01调", "" }, listed.Single(i => i.Text == "41060").SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));
            }
        }

        [Fact]
        public void HandingOverCarriesTheEndCountsAndOpenJobsToTheNextShift()
        {
            using (Ui ui = new Ui())
            {
                ui.ChooseZone(Day, 0);
                // Painting first publishes the arrival counts that the hand-over adds up.
                ui.Paint();
                ui.When<ZD_GB>(f => Ui.Click(f, "btnOK"));
                Ui.Click(ui.Main, "tsbSave");
                Assert.Contains(ui.Messages, m => m.Contains("数据保存成功"));

                ui.ChooseZone(Day, 1);
                Assert.Equal("2026120119", ui.Main.TableID);
                // DtPrev holds the rows carried from the previous table, so every row's TABLEID is
                // the day shift's.
                DataTable prev = ui.Main.DtPrev;
                Assert.True(prev.Rows.Cast<DataRow>().All(r => (string)r["TABLEID"] == "2026120107"));
                // Start 上海/5.南京/3.本站/1.; arrivals add 上海/2.本站/4. (carried in), 上海/3.南京/1.本站/2.
                // and 南京/4.杭州/1.本站/2.; departures take off 上海/2.南京/1. and 南京/2.
                Assert.Equal("上海/8.南京/5.本站/9.杭州/1.", prev.Select("POSITION='CL'").Single()["DETAIL"]);
                // 41031 has not arrived; 41040's departure job is done but its train leaves later.
                Assert.Equal(new[] { "10 41031 B2 L10A1B241031", "3202 41040 B2 " },
                    prev.Select("POSITION<>'CL'", "TYPE").Select(r => r["TYPE"] + " " + r["CONTENT"] + " " + r["POSITION"] + " " + r["DETAIL"]));
                // The carried request's stream also comes into the night table's streams with its
                // own counts.
                Assert.Equal("上海/1.本站/2.", ui.Main.DtStream.Select("STREAM_ID='L10A1B241031'").Single()["DETAIL"]);
                ui.Paint();
            }
        }
    }
}
