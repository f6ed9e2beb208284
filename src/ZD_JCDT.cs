/*
 * Lists rows of a caller-supplied table whose TYPE begins with "3", lets the user add entries
 * inside a shift window, and saves those additions through the server. The constructor loads three
 * lookup tables with one server call and works out the window from the work date and two hours. It
 * then fills the list view and two combo boxes and disables the edit controls. btnNew_Click
 * switches to new-entry mode through dtpStart.Tag, and btnSave_Click turns the inputs into a row
 * in dtBody_update and a list item. btnOK_Click sends dtBody_update to the server and, on success,
 * merges it into dtBody and hands that to the owner form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixvonix.Client.PresentationService;
using Ixvonix.Common;
namespace Ixvonix.Client.AppPages_ZD
{
    public partial class ZD_JCDT : Form
    {
        /// <summary>
        /// Owner form; after a successful save its DtBody is set to the merged dtBody.
        /// </summary>
        private ZD_Default mainf;
        /// <summary>
        /// Holds the caller's table by reference, so the Merge in btnOK_Click changes the same
        /// DataTable object the caller passed in.
        /// </summary>
        private DataTable dtBody = new DataTable();
        private DataTable dtData = new DataTable();
        /// <summary>
        /// Looked up by PK to fill the list's REFLECT column, and searched by STATUS and REFLECT to
        /// choose POSITION1 for new rows.
        /// </summary>
        private DataTable dtZDGS = new DataTable();
        /// <summary>
        /// Supplies type names and SUBTYPE colours; only rows whose TYPE starts with "3" go into
        /// cbType.
        /// </summary>
        private DataTable dtZDLX = new DataTable();
        /// <summary>
        /// Searched by PK against the tbGJH text to choose the marker shown in the last two list
        /// columns of a new entry.
        /// </summary>
        private DataTable dtGJHML = new DataTable();
        private DataTable dtGJHZW = new DataTable();
        /// <summary>
        /// Same columns as dtBody but no rows at first; it collects only the rows added in this
        /// dialog and is what gets sent on save.
        /// </summary>
        private DataTable dtBody_update = new DataTable();
        /// <summary>
        /// Added to the save request only when it has rows.
        /// </summary>
        private DataTable dtData_update = new DataTable();
        private string tableid = "";
        /// <summary>
        /// First table of the server result; each DJH value feeds lstDJ and cbDJ.
        /// </summary>
        private DataTable dtDJ = new DataTable();

        /// <summary>
        /// Bounds of the shift window; btnSave_Click accepts, clips or ignores a new entry by
        /// comparing it with these.
        /// </summary>
        private DateTime workstart;
        private DateTime workend;
        
        /// <summary>
        /// Kept index-aligned with cbType.Items because both are filled in the same loop, so
        /// cbType.SelectedIndex maps straight to a TYPE code.
        /// </summary>
        private List<string> lstType = new List<string>();
        /// <summary>
        /// Index-aligned with cbDJ.Items, but holds the bare DJH value; the combo shows it with a
        /// "调" suffix, while PK, LINEID and the REFLECT search use this plain value.
        /// </summary>
        private List<string> lstDJ = new List<string>();


        /// <summary>
        /// Builds only the controls; the tables, lookup lists and shift window stay at their empty
        /// defaults.
        /// </summary>
        public ZD_JCDT()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// st and end are used as the hour argument of DateTime, so each must be 0 to 23 or the
        /// constructor throws ArgumentOutOfRangeException.
        /// </summary>
        public ZD_JCDT(ZD_Default mainf, string tableid, DataTable dtBody, DataTable dtZDGS, DataTable dtZDLX,DateTime workdate, int st, int end)
        {
            this.InitializeComponent();
            this.mainf = mainf;
            this.dtBody = dtBody;
            this.tableid = tableid;
            this.dtZDGS = dtZDGS;
            this.dtZDLX = dtZDLX;
            // Clone copies the schema without rows, so rows built from dtBody_update have the same
            // columns as dtBody.
            this.dtBody_update = dtBody.Clone();

            // The result's Data is cast to a DataTable array and its first three tables are used;
            // the call must return at least three.
            Result r = Srv.bcf.Find("zdMgr", Srv.OnlineUser.StationCode, "GetDJ");
                      
            this.dtDJ = ((DataTable[])r.Data)[0];
            this.dtGJHML = ((DataTable[])r.Data)[1];
            this.dtGJHZW = ((DataTable[])r.Data)[2];

            // With st=8 and end=18 the window is 08:00 to 18:00 on the work date; with st=18 and
            // end=8 it is 18:00 to 08:00 the next day. st equal to end also takes the else branch
            // and gives a 24-hour window.
            if(st<end)
            {
                this.workstart = new DateTime(workdate.Year,workdate.Month,workdate.Day,st,0,0);
                this.workend = new DateTime(workdate.Year,workdate.Month,workdate.Day,end,0,0);
            }
            else
            {
                this.workstart = new DateTime(workdate.Year,workdate.Month,workdate.Day,st,0,0);
                this.workend = new DateTime(workdate.Year,workdate.Month,workdate.Day,end,0,0).AddDays(1);
            }
                        
            // An empty filter selects every row, sorted by POSITION1 and then START_TIME, so the
            // list is grouped by POSITION1.
            DataRow[] drs = dtBody.Select("","POSITION1,START_TIME");
            if(drs.Length>0)
            {
                foreach (DataRow dr in drs)
                {
                    if(dr["TYPE"].ToString().StartsWith("3"))
                    {
                        // START_TIME and END_TIME are cast straight to DateTime, so a DBNull value
                        // in either throws InvalidCastException.
                        ListViewItem lvi = new ListViewItem(((DateTime)dr["START_TIME"]).ToString("MM-dd HH:mm"));
                        lvi.SubItems.Add(((DateTime)dr["END_TIME"]).ToString("MM-dd HH:mm"));
                        // A matching type colours the item Salmon when SUBTYPE is "1" and
                        // DodgerBlue otherwise; with no match the type column is blank and the
                        // text is red.
                        DataRow[] drlx = dtZDLX.Select("TYPE='" + dr["TYPE"].ToString() + "'");
                        if (drlx.Length > 0)
                        {
                            lvi.SubItems.Add(drlx[0]["CONTENT"].ToString());
                            if (drlx[0]["SUBTYPE"].ToString() == "1")
                            {
                                lvi.BackColor = Color.Salmon;
                                lvi.ForeColor = Color.White;
                            }
                            else
                            {
                                lvi.BackColor = Color.DodgerBlue;
                                lvi.ForeColor = Color.White;
                            }
                        }
                        else
                        {
                            lvi.SubItems.Add("");
                            lvi.ForeColor = Color.Red;
                        }
                        // "//" is what CONTENT_ID becomes when the three text boxes are all empty
                        // on save, and it is shown as blank.
                        lvi.SubItems.Add(dr["CONTENT_ID"].ToString() == "//" ? "" : dr["CONTENT_ID"].ToString());
                        // Takes REFLECT from the first dtZDGS row whose PK equals POSITION1; with
                        // no such row the [0] index throws.
                        lvi.SubItems.Add(dtZDGS.Select("PK='" + dr["POSITION1"].ToString() + "'")[0]["REFLECT"].ToString());
                        // Every list item's Tag is a two-slot list with the row first and null
                        // second; lvDJDT_ItemActivate reads slot 0.
                        List<DataRow> ldr = new List<DataRow>();
                        ldr.Add(dr);
                        ldr.Add(null);
                        lvi.Tag = ldr;
                        lvDJDT.Items.Add(lvi);

                    }
                }
            }
                                   
            if(dtZDLX.Rows.Count>0)
            {
                foreach(DataRow dr in dtZDLX.Rows)
                {
                    if(dr["TYPE"].ToString().StartsWith("3"))
                    {
                        lstType.Add(dr["TYPE"].ToString());
                        cbType.Items.Add(dr["CONTENT"].ToString());
                    }
                }
            }

            if(this.dtDJ.Rows.Count>0)
            {
                foreach(DataRow dr in this.dtDJ.Rows)
                {
                    this.lstDJ.Add(dr["DJH"].ToString());
                    this.cbDJ.Items.Add(dr["DJH"].ToString() + "调");
                }
            }

            // Edit controls stay disabled until btnNew_Click or an item activation turns them on.
            this.dtpStart.Enabled = false;
            this.dtpEnd.Enabled = false;
            this.cbType.Enabled = false;
            this.tbGJH.Enabled = false;
            this.tbGE.Enabled = false;
            this.tbGS.Enabled = false;
            this.tbCC.Enabled = false;
            this.cbDJ.Enabled = false;

        }


        /// <summary>
        /// The request holds dtBody_update alone, or dtBody_update followed by dtData_update when
        /// the latter has rows.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable[] upt;
            if (dtData_update.Rows.Count > 0)
            {
                upt = new DataTable[] { dtBody_update, dtData_update };
            }
            else
            {
                upt = new DataTable[] { dtBody_update };
            }

            // When Status is false the server text is shown and the method returns, so the dialog
            // stays open and dtBody is unchanged.
            Result r = Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", upt);
            if (r.Status)
            {
                MessageBox.Show("数据保存成功！");
            }
            else
            {
                MessageBox.Show("数据保存失败！\r\n"+r.Text);
                return;
            }
            
            // The merge and AcceptChanges run only after a save the server took. Once accepted, the
            // merged rows count as unchanged in dtBody.
            this.dtBody.Merge(this.dtBody_update);
            this.dtBody.AcceptChanges();
            // The owner receives the merged table.
            mainf.DtBody = this.dtBody;
            // Setting OK before Close lets a ShowDialog caller tell a save apart from a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Rows in dtBody_update are dropped with the form; dtBody is untouched because only
        /// btnOK_Click merges into it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The "NEW" tag is the flag btnSave_Click checks. Earlier input values are not cleared, so
        /// the controls reopen with whatever they last held.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            this.dtpStart.Tag = "NEW";
            this.dtpStart.Enabled = true;
            this.dtpEnd.Enabled = true;
            this.cbType.Enabled = true;
            this.tbGE.Enabled = true;
            this.tbGS.Enabled = true;
            this.tbCC.Enabled = true;
            this.cbDJ.Enabled = true;
            this.tbGJH.Enabled = true;
        }

        /// <summary>
        /// Needs an item chosen in both cbType and cbDJ, since SelectedIndex -1 makes the List
        /// indexer throw ArgumentOutOfRangeException. An entry that fits none of the three cases,
        /// such as one ending at or before workstart, adds no row.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if((string)dtpStart.Tag == "NEW")
            {
                // This branch covers an entry that starts at or before the shift and ends inside it
                // or after it. The stored start is clipped to workstart and the end to workend. For
                // a 08:00 shift start, 07:30–09:00 is kept as 08:00–09:00.
                if(dtpStart.Value<=this.workstart && dtpEnd.Value>this.workstart)
                {
                    DataRow dr = dtBody_update.NewRow();
                    // With station code "S1", tableid "T", type "31", DJH "2", a 09:15 start and
                    // tbCC "K5", PK is "S1T3120915K5". It uses the picked start even when
                    // START_TIME is clipped to workstart.
                    dr["PK"] = Srv.OnlineUser.StationCode +
                        tableid + lstType[this.cbType.SelectedIndex] +
                        lstDJ[this.cbDJ.SelectedIndex] +
                        dtpStart.Value.ToString("HHmm") +
                        tbCC.Text;
                    dr["ZMLM"] = Srv.OnlineUser.StationCode;
                    dr["TABLEID"] = tableid;
                    // LINEID is PK without the station code and tableid prefix.
                    dr["LINEID"] = lstType[this.cbType.SelectedIndex] +
                        lstDJ[this.cbDJ.SelectedIndex] +
                        dtpStart.Value.ToString("HHmm") + tbCC.Text;
                    dr["TYPE"] = lstType[this.cbType.SelectedIndex];
                    dr["START_TIME"] = workstart;
                    dr["END_TIME"] = dtpEnd.Value > workend ? workend : dtpEnd.Value;
                    dr["CONTENT_TYPE"] = "GJH";
                    // With tbGJH "1001", tbGS "3" and tbGE "7" this stores "1001/3/7".
                    dr["CONTENT_ID"] = tbGJH.Text + "/" + tbGS.Text + "/" + tbGE.Text;
                    // POSITION1 is the PK of the first STATUS 'DJ' row whose REFLECT equals the
                    // chosen DJH. Failing that, the first STATUS 'DJ' row is used, and failing
                    // that the first row of dtZDGS, which throws if the table is empty.
                    DataRow[] tmp = dtZDGS.Select("STATUS='DJ' and REFLECT='"+lstDJ[this.cbDJ.SelectedIndex]+"'");
                    if (tmp.Length > 0)
                    {
                        dr["POSITION1"] = tmp[0]["PK"];
                    }
                    else
                    {
                        DataRow[] q = dtZDGS.Select("STATUS='DJ'");
                        if(q.Length>0)
                        {
                            dr["POSITION1"] = q[0]["PK"];
                        }
                        else
                        {
                            dr["POSITION1"] = dtZDGS.Rows[0]["PK"];
                        }                        
                    }
                    // The tbCC text goes into BZ, and lvDJDT_ItemActivate reads it back from
                    // there.
                    dr["BZ"] = this.tbCC.Text;
                    this.dtBody_update.Rows.Add(dr);

                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = this.workstart.ToString("MM-dd HH:mm");
                    lvi.SubItems.Add(((DateTime)dr["END_TIME"]).ToString("MM-dd HH:mm"));
                    // Here the type name is found by matching dtZDLX's PK with the type code; with
                    // no match the column is blank and the text red.
                    DataRow[] drlx = dtZDLX.Select("PK='"+ lstType[this.cbType.SelectedIndex]+"'");
                    if(drlx.Length>0)
                    {
                        lvi.SubItems.Add(drlx[0]["CONTENT"].ToString());
                    }
                    else
                    {
                        lvi.SubItems.Add("");
                        lvi.ForeColor = Color.Red;
                    }
                    // Exactly one dtGJHML row with a PK equal to the tbGJH text shows its GJHH
                    // value and "★". More than one match shows "◎". With none, both columns stay
                    // blank, and the text turns red when the type code starts with "32".
                    DataRow[] drdj = dtGJHML.Select("PK='"+tbGJH.Text+"'");
                    if(drdj.Length==1)
                    {
                        lvi.SubItems.Add(drdj[0]["GJHH"].ToString());
                        lvi.SubItems.Add("★");
                    }
                    else if(drdj.Length>1)
                    {
                        lvi.SubItems.Add("");
                        lvi.SubItems.Add("◎");
                    }
                    else
                    {
                        if(lstType[this.cbType.SelectedIndex].StartsWith("32"))
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                            lvi.ForeColor = Color.Red;
                        }
                        else
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                        }
                        
                    }
                    
                    // Same Tag shape as the items built in the constructor.
                    List<DataRow> ldr = new List<DataRow>();
                    ldr.Add(dr);
                    ldr.Add(null);
                    lvi.Tag = ldr;
                    this.lvDJDT.Items.Add(lvi);
                }
                else if (dtpEnd.Value >= this.workend && dtpStart.Value < this.workend && dtpStart.Value > this.workstart)
                {
                    // Built the same way as the first case; only the start and end times differ.
                    DataRow dr = dtBody_update.NewRow();
                    dr["PK"] = Srv.OnlineUser.StationCode +
                        tableid + lstType[this.cbType.SelectedIndex] +
                        lstDJ[this.cbDJ.SelectedIndex] +
                        dtpStart.Value.ToString("HHmm") +
                        tbCC.Text;
                    dr["ZMLM"] = Srv.OnlineUser.StationCode;
                    dr["TABLEID"] = tableid;
                    dr["LINEID"] = lstType[this.cbType.SelectedIndex]+
                        lstDJ[this.cbDJ.SelectedIndex]+
                        dtpStart.Value.ToString("HHmm") + tbCC.Text;
                    dr["TYPE"] = lstType[this.cbType.SelectedIndex];
                    dr["START_TIME"] = dtpStart.Value;
                    dr["END_TIME"] = workend;
                    dr["CONTENT_TYPE"] = "GJH";
                    dr["CONTENT_ID"] = tbGJH.Text + "/" + tbGS.Text + "/" + tbGE.Text;
                    DataRow[] tmp = dtZDGS.Select("STATUS='DJ' and REFLECT='" + lstDJ[this.cbDJ.SelectedIndex] + "'");
                    if (tmp.Length > 0)
                    {
                        dr["POSITION1"] = tmp[0]["PK"];
                    }
                    else
                    {
                        DataRow[] q = dtZDGS.Select("STATUS='DJ'");
                        if (q.Length > 0)
                        {
                            dr["POSITION1"] = q[0]["PK"];
                        }
                        else
                        {
                            dr["POSITION1"] = dtZDGS.Rows[0]["PK"];
                        }
                    }
                    dr["BZ"] = this.tbCC.Text;
                    this.dtBody_update.Rows.Add(dr);

                    // The item shows the clipped end, workend, not the picked end.
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = dtpStart.Value.ToString("MM-dd HH:mm");
                    lvi.SubItems.Add(this.workend.ToString("MM-dd HH:mm"));
                    DataRow[] drlx = dtZDLX.Select("PK='" + lstType[this.cbType.SelectedIndex] + "'");
                    if (drlx.Length > 0)
                    {
                        lvi.SubItems.Add(drlx[0]["CONTENT"].ToString());
                    }
                    else
                    {
                        lvi.SubItems.Add("");
                        lvi.ForeColor = Color.Red;
                    }
                    DataRow[] drdj = dtGJHML.Select("PK='" + tbGJH.Text + "'");
                    if (drdj.Length == 1)
                    {
                        lvi.SubItems.Add(drdj[0]["GJHH"].ToString());
                        lvi.SubItems.Add("★");
                    }
                    else if (drdj.Length > 1)
                    {
                        lvi.SubItems.Add("");
                        lvi.SubItems.Add("◎");
                    }
                    else
                    {
                        if (lstType[this.cbType.SelectedIndex].StartsWith("32"))
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                            lvi.ForeColor = Color.Red;
                        }
                        else
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                        }

                    }
                    List<DataRow> ldr = new List<DataRow>();
                    ldr.Add(dr);
                    ldr.Add(null);
                    lvi.Tag = ldr;
                    this.lvDJDT.Items.Add(lvi);
                }
                else if(dtpEnd.Value<this.workend && dtpEnd.Value>this.workstart && dtpStart.Value<this.workend && dtpStart.Value>this.workstart)
                {
                    DataRow dr = dtBody_update.NewRow();
                    dr["PK"] = Srv.OnlineUser.StationCode +
                        tableid + lstType[this.cbType.SelectedIndex] +
                        lstDJ[this.cbDJ.SelectedIndex] +
                        dtpStart.Value.ToString("HHmm") +
                        tbCC.Text;
                    dr["ZMLM"] = Srv.OnlineUser.StationCode;
                    dr["TABLEID"] = tableid;
                    dr["LINEID"] = lstType[this.cbType.SelectedIndex] +
                        lstDJ[this.cbDJ.SelectedIndex] +
                        dtpStart.Value.ToString("HHmm") + tbCC.Text;
                    dr["TYPE"] = lstType[this.cbType.SelectedIndex];
                    dr["START_TIME"] = dtpStart.Value;
                    dr["END_TIME"] = dtpEnd.Value;
                    dr["CONTENT_TYPE"] = "GJH";
                    dr["CONTENT_ID"] = tbGJH.Text + "/" + tbGS.Text + "/" + tbGE.Text;
                    DataRow[] tmp = dtZDGS.Select("STATUS='DJ' and REFLECT='" + lstDJ[this.cbDJ.SelectedIndex] + "'");
                    if (tmp.Length > 0)
                    {
                        dr["POSITION1"] = tmp[0]["PK"];
                    }
                    else
                    {
                        DataRow[] q = dtZDGS.Select("STATUS='DJ'");
                        if (q.Length > 0)
                        {
                            dr["POSITION1"] = q[0]["PK"];
                        }
                        else
                        {
                            dr["POSITION1"] = dtZDGS.Rows[0]["PK"];
                        }
                    }
                    dr["BZ"] = this.tbCC.Text;
                    this.dtBody_update.Rows.Add(dr);

                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = dtpStart.Value.ToString("MM-dd HH:mm");
                    lvi.SubItems.Add(this.dtpEnd.Value.ToString("MM-dd HH:mm"));
                    DataRow[] drlx = dtZDLX.Select("PK='" + lstType[this.cbType.SelectedIndex] + "'");
                    if (drlx.Length > 0)
                    {
                        lvi.SubItems.Add(drlx[0]["CONTENT"].ToString());
                    }
                    else
                    {
                        lvi.SubItems.Add("");
                        lvi.ForeColor = Color.Red;
                    }
                    DataRow[] drdj = dtGJHML.Select("PK='" + tbGJH.Text + "'");
                    if (drdj.Length == 1)
                    {
                        lvi.SubItems.Add(drdj[0]["GJHH"].ToString());
                        lvi.SubItems.Add("★");
                    }
                    else if (drdj.Length > 1)
                    {
                        lvi.SubItems.Add("");
                        lvi.SubItems.Add("◎");
                    }
                    else
                    {
                        if (lstType[this.cbType.SelectedIndex].StartsWith("32"))
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                            lvi.ForeColor = Color.Red;
                        }
                        else
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                        }

                    }
                    List<DataRow> ldr = new List<DataRow>();
                    ldr.Add(dr);
                    ldr.Add(null);
                    lvi.Tag = ldr;
                    this.lvDJDT.Items.Add(lvi);

                }
            }
            // Runs after every Save click, whether or not a row was added; dtpStart.Tag keeps its
            // value.
            this.dtpStart.Enabled = false;
            this.dtpEnd.Enabled = false;
            this.cbType.Enabled = false;
            this.tbGE.Enabled = false;
            this.tbGS.Enabled = false;
            this.tbCC.Enabled = false;
            this.cbDJ.Enabled = false;
            this.tbGJH.Enabled = false;


        }

        
        /// <summary>
        /// Loads the row behind the first selected item into the editors and sets the tag to
        /// "MODIFY".
        /// </summary>
        private void lvDJDT_ItemActivate(object sender, EventArgs e)
        {
            if(lvDJDT.SelectedItems.Count>0)
            {
                DataRow dr = ((List<DataRow>)lvDJDT.SelectedItems[0].Tag)[0];
                this.dtpStart.Tag = "MODIFY";
                this.dtpStart.Enabled = true;
                // DateTime values are set through Text, so the picker parses the row value's
                // ToString output in the current culture.
                this.dtpStart.Text = dr["START_TIME"].ToString();
                this.dtpEnd.Enabled = true;
                this.dtpEnd.Text = dr["END_TIME"].ToString();
                this.cbType.Enabled = true;
                this.tbGE.Enabled = true;
                this.tbGS.Enabled = true;
                this.tbCC.Enabled = true;
                this.tbCC.Text = dr["BZ"].ToString();
                this.cbDJ.Enabled = true;
                this.tbGJH.Enabled = true;

                // tbGJH receives the whole CONTENT_ID string, slashes included.
                this.tbGJH.Text = dr["CONTENT_ID"].ToString();

            }

        }

       



    }
}
