/*
 * Dialog for editing one operation's train arrival and departure rows and the per-train counts
 * attached to them. The constructor fills the direction, track and count controls from dtZDGS,
 * then lists dtBody's TYPE 10, 20 and 3202 rows. Pressing New or activating an item opens the edit
 * group; btnSave writes it into a row and collects new and edited rows in dtBody_update, which
 * btnOK sends before merging back and handing dtBody to mainf. Selecting an item shows its counts
 * from DtStream, and btnCLOK saves those at once. Edit state lives in control Tags: tbCC.Tag holds
 * the row, cbDF.Tag the list item, cbFX.Tag the mode NEW or MODIFY.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ixvonix.Client.PresentationService;
using Ixvonix.Common;

namespace Ixvonix.Client.AppPages_ZD
{
    public partial class ZD_LCJF : Form
    {
        /// <summary>
        /// Receives the merged dtBody through its DtBody property after a successful OK save.
        /// </summary>
        private ZD_Default mainf;

        DataTable dtData = new DataTable();
        public DataTable DtData
        {
            get { return dtData; }
            set { dtData = value; }
        }

        /// <summary>
        /// Must be set by the caller to a table with STREAM_ID and DETAIL columns before any list
        /// item is selected; the default empty table has neither, so the Select in
        /// lvZD_SelectedIndexChanged would throw on it.
        /// </summary>
        DataTable dtStream = new DataTable();
        public DataTable DtStream
        {
            get { return dtStream; }
            set { dtStream = value; }
        }

        DataTable dtBody = new DataTable();
        /// <summary>
        /// Same schema as dtBody but starts empty; btnSave collects new and edited rows here, and
        /// btnOK sends only these.
        /// </summary>
        DataTable dtBody_update = new DataTable();
        DataTable dtData_update = new DataTable();
        DataTable dtZDGS = new DataTable();

        /// <summary>
        /// lfx and lgd hold the PKs of the FX and DF rows in the same order as the items of cbFX
        /// and cbGD, so a combo's SelectedIndex picks the matching PK.
        /// </summary>
        List<string> lfx = new List<string>();
        List<string> lgd = new List<string>(); 

        /// <summary>
        /// Maps each '.'-separated piece of an FX row's REFLECT to the PKs of every FX row listing
        /// it; a piece shared by two rows gets both PKs.
        /// </summary>
        Dictionary<string, List<string>> dicFX = new Dictionary<string,List<string>>(); 
        /// <summary>
        /// Keyed by REFLECT, so two DF rows with equal REFLECT, including two with none, make
        /// Dictionary.Add throw in the constructor.
        /// </summary>
        Dictionary<string,string> dicGD = new Dictionary<string,string>();

        /// <summary>
        /// Maps each LL or LLE row's PK to its REFLECT.
        /// </summary>
        Dictionary<string, string> dicLL = new Dictionary<string, string>();
        /// <summary>
        /// 操作编号
        /// </summary>
        string tableid="";
        /// <summary>
        /// 默认方向
        /// </summary>
        string def_fx = "";

        string def_gd = "";

        /// <summary>
        /// 测试用
        /// </summary>
        public ZD_LCJF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 实际有用构造函数
        /// </summary>
        /// <param name="dtBody"></param>
        /// <param name="dtZDGS"></param>
        /// <param name="tableid"></param>
        public ZD_LCJF(DataTable dtBody, DataTable dtZDGS, string tableid,ZD_Default mainf)
        {
            // Kept by reference, so the merge and AcceptChanges in btnOK act on the caller's
            // table.
            this.dtBody = dtBody;
            // Clone copies the schema only, no rows.
            dtBody_update = dtBody.Clone();
            
            this.dtZDGS = dtZDGS;

            this.tableid = tableid;

            this.mainf = mainf;
            
            // Must run before the combos and tlp are filled, since it creates them.
            InitializeComponent();

            #region 添加选项
            // 添加方向选项
            DataRow[] drs = dtZDGS.Select("STATUS='FX'","PK");
            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    cbFX.Items.Add(dr["TEXT"].ToString());
                    lfx.Add(dr["PK"].ToString());

                    // Split always returns at least one piece, so every FX row sets def_fx and
                    // enters dicFX; def_fx ends as the PK of the last FX row in PK order.
                    string[] reflect = dr["REFLECT"].ToString().Split('.');
                    for (int i = 0; i < reflect.Length; i++)
                    {
                        def_fx = dr["PK"].ToString();

                        if (!dicFX.ContainsKey(reflect[i]))
                        {
                            List<string> lstr = new List<string>();
                            lstr.Add(dr["PK"].ToString());
                            dicFX.Add(reflect[i], lstr);
                        }
                        else
                        {
                            dicFX[reflect[i]].Add(dr["PK"].ToString());
                        }
                    }
                }
            }
            // 添加股道选项
            drs = dtZDGS.Select("STATUS='DF'","PK");
            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    def_gd = dr["PK"].ToString();

                    // Shows REFLECT, or TEXT when REFLECT is null.
                    cbGD.Items.Add(dr["REFLECT"]==DBNull.Value?dr["TEXT"].ToString():dr["REFLECT"].ToString());
                    lgd.Add(dr["PK"].ToString());
                    
                    dicGD.Add(dr["REFLECT"].ToString(), dr["PK"].ToString());
                }
            }

            // Each LL or LLE row becomes one label-and-box pair in its own tlp row, in PK order;
            // the designer fixes tlp at 21 rows.
            drs = dtZDGS.Select("STATUS='LL' or STATUS='LLE'","PK");
            if (drs.Length > 0)
            {
                int rowindex = 0;
                foreach (DataRow dr in drs)
                {
                    dicLL.Add(dr["PK"].ToString(), dr["REFLECT"].ToString());

                    Label lb = new Label();
                    lb.AutoSize = true;
                    lb.Dock = DockStyle.Fill;
                    lb.Location = new Point(0, 0);
                    lb.Margin = new System.Windows.Forms.Padding(0);
                    lb.Name = "label1";
                    lb.Size = new Size(229, 21);
                    lb.TabIndex = 0;
                    lb.Text = dr["TEXT"].ToString();
                    lb.TextAlign = ContentAlignment.MiddleCenter;

                    TextBox tb = new TextBox();
                    tb.Dock = DockStyle.Fill;
                    tb.Location = new Point(229, 0);
                    tb.Margin = new System.Windows.Forms.Padding(0);
                    // This Name is the key of the box's count in DETAIL strings, both when read in
                    // lvZD_SelectedIndexChanged and when written in btnCLOK_Click.
                    tb.Name = dr["TEXT"].ToString().Split(' ')[0];
                    tb.Size = new Size(165, 21);
                    tb.TabIndex = 1;
                    tb.Text= "0";

                    tlp.Controls.Add(lb, 0, rowindex);
                    tlp.Controls.Add(tb, 1, rowindex);

                    rowindex++;
                }
            }
            #endregion

            tbCC.Text = "";

            #region 设置初始下拉菜单
            // Index 0 needs at least one item, so dtZDGS must hold at least one FX row and one DF
            // row.
            cbDF.SelectedIndex = 0;
            cbFX.SelectedIndex = 0;
            cbGD.SelectedIndex = 0;
            #endregion

            #region 取数据
            if (dtBody.Rows.Count > 0)
            {
                // 取值必须一序列，1D，兼容固定编组
                DataRow[] dtRows = dtBody.Select("TYPE='10' or TYPE='20' or type='3202'", "START_TIME DESC");
                if (dtRows.Length > 0)
                {
                    foreach (DataRow dr in dtRows)
                    {
                        ListViewItem lvi = new ListViewItem(dr["BZ"].ToString());
                        // Only TYPE 10 shows D; TYPE 20 and 3202 both show F.
                        lvi.SubItems.Add(dr["TYPE"].ToString() == "10" ? "D" : "F");

                        // POSITION1 must match a PK in dtZDGS. Otherwise drgs[0] throws. A
                        // POSITION2 that matches none, as on the 3202 rows of 机车动态, leaves 股道 empty.
                        DataRow[] drgs = dtZDGS.Select("PK='" + dr["POSITION1"].ToString() + "'");
                        lvi.SubItems.Add(drgs[0]["TEXT"].ToString());

                        drgs = dtZDGS.Select("PK='" + dr["POSITION2"].ToString() + "'");
                        lvi.SubItems.Add(drgs.Length > 0 ? drgs[0]["REFLECT"].ToString() : "");

                        lvi.SubItems.Add(((DateTime)dr["START_TIME"]).ToString("MM-dd HH:mm"));

                        // The source row is element 0 of the Tag list; lvZD_ItemActivate and
                        // lvZD_SelectedIndexChanged read it back from there.
                        List<DataRow> lDr = new List<DataRow>();
                        lDr.Add(dr);
                        lDr.Add(null);  // 气路
                        lvi.Tag = lDr;

                        if (dr["TYPE"].ToString() == "10")
                        {
                            lvi.BackColor = Color.DodgerBlue;
                            lvi.ForeColor = Color.White;
                        }
                        else if (dr["TYPE"].ToString() == "20")
                        {
                            lvi.BackColor = Color.Salmon;
                            lvi.ForeColor = Color.White;
                        }
                        if (dr["TYPE"].ToString() == "3202")
                        {
                            lvi.BackColor = Color.White;
                            lvi.ForeColor = Color.Salmon;
                        }
                        lvZD.Items.Add(lvi);
                    }
                }
            }
            #endregion

            // The edit group stays disabled until New or an activated item enables it.
            tbCC.Text = "";
            tbCC.Enabled = false;
            cbDF.Enabled = false;
            cbFX.Enabled = false;
            cbGD.Enabled = false;
            dtpTime.Enabled = false;
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Opens the edit group for a new row and adds a blank five-column placeholder item, which
        /// btnSave fills. The list stays disabled until btnSave, so no other item can be activated
        /// meanwhile.
        /// </summary>
        private void btnNEW_Click(object sender, EventArgs e)
        {
            tbCC.Text = "";
            tbCC.Enabled = true;
            cbDF.Enabled = true;
            cbFX.Enabled = true;
            cbGD.Enabled = true;
            dtpTime.Enabled = true;
            btnSave.Enabled = true;

            lvZD.Enabled = false;

            // A placeholder left by a New that was not saved gives way to this one.
            if (tbCC.Tag != null && "NEW".Equals(cbFX.Tag))
            {
                lvZD.Items.Remove((ListViewItem)cbDF.Tag);
            }
            // Non-null marks a New in progress; btnSave resets it to null, which is how the check
            // above tells an unsaved placeholder.
            tbCC.Tag = dtBody_update.NewRow();

            ListViewItem lvi = new ListViewItem();
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvZD.Items.Add(lvi);

            cbDF.Tag = lvi;
            cbFX.Tag = "NEW";
        }

        /// <summary>
        /// Sends dtBody_update and dtData_update together in one Save call for the current station.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable[] dts = new DataTable[2] {dtBody_update,dtData_update};
            Result rs = Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dts);
            if (rs.Status)
            {
                MessageBox.Show("数据保存成功！");
            }
            else
            {
                MessageBox.Show("数据保存失败！\r\n" + rs.Text);
                return;
            }

            // Saved rows are merged back into dtBody and accepted, so the caller's copy shows them
            // as unchanged. A changed row is dtBody's own already, so only the new rows are merged.
            // A refused save leaves the dialog open with its changes.
            DataTable added = dtBody_update.GetChanges(DataRowState.Added);
            if (added != null)
            {
                dtBody.Merge(added);
            }
            dtBody.AcceptChanges();
            mainf.DtBody = dtBody;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without sending dtBody_update.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the edit group into a row: a fresh dtBody_update row in NEW mode, the activated
        /// row in MODIFY mode. It then refreshes the list item and disables the group. cbFX and
        /// cbGD must have a list entry selected, since their SelectedIndex indexes lfx and lgd.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            DataRow dr;

            if (cbFX.Tag.ToString() == "NEW")
            {
                dr = dtBody_update.NewRow();
                string type = cbDF.SelectedItem.ToString() == "到" ? "10" : "20";

                // PK is the station code plus tableid plus LINEID; with type 10, direction PK X1,
                // track PK G2 and train 41007, LINEID is 10X1G241007.
                dr["PK"] =  Srv.OnlineUser.StationCode + this.tableid + type 
                    + lfx[cbFX.SelectedIndex] + lgd[cbGD.SelectedIndex] + tbCC.Text;
                dr["ZMLM"] = Srv.OnlineUser.StationCode;
                dr["TABLEID"] = this.tableid;

                dr["LINEID"] = type + lfx[cbFX.SelectedIndex] + lgd[cbGD.SelectedIndex] + tbCC.Text;
                dr["TYPE"] = type;
                dr["START_TIME"] = dtpTime.Value;
                dr["POSITION1"] = lfx[cbFX.SelectedIndex];
                dr["POSITION2"] = lgd[cbGD.SelectedIndex];
                dr["BZ"] = tbCC.Text;
                // A new arrival is unpublished until the chart counts its consist, like those the
                // server delivers.
                if (type == "10")
                {
                    dr["CONTENT_TYPE"] = "DBID";
                }

                // Only now does the row join dtBody_update, with state Added, which is the state
                // btnOK picks out to merge into dtBody.
                dtBody_update.Rows.Add(dr);
                ((ListViewItem)cbDF.Tag).Tag = new List<DataRow> { dr, null };
            }
            else
            {
                // Set by lvZD_ItemActivate; it is a dtBody row, or a dtBody_update row if its item
                // was created by New in this dialog.
                dr = (DataRow)tbCC.Tag;
                dr["TYPE"] = cbDF.SelectedItem.ToString() == "到" ? "10" : "20";
                dr["START_TIME"] = dtpTime.Value;
                dr["POSITION1"] = lfx[cbFX.SelectedIndex];
                dr["POSITION2"] = lgd[cbGD.SelectedIndex];
                dr["BZ"] = tbCC.Text;

                // The edited row is copied into a one-row clone and merged into dtBody_update, so
                // only changed or new rows are sent on OK. A new row is there already and is
                // changed in place.
                DataTable ndt = dtBody_update.Clone();
                ndt.ImportRow(dr);
                if (dr.Table != dtBody_update)
                {
                    dtBody_update.Merge(ndt);
                }
            }

            // Only BackColor follows the D/F choice; ForeColor keeps whatever was set before.
            ListViewItem lvi = (ListViewItem)cbDF.Tag;
            lvi.Text = tbCC.Text;
            lvi.SubItems[1].Text = cbDF.SelectedItem.ToString() == "到" ? "D" : "F";
            lvi.SubItems[2].Text = cbFX.SelectedItem.ToString();
            lvi.SubItems[3].Text = cbGD.SelectedItem.ToString();
            lvi.SubItems[4].Text = dtpTime.Value.ToString("MM-dd HH:mm");

            if (lvi.SubItems[1].Text == "D")
            {
                lvi.BackColor = Color.DodgerBlue;
            }
            else
            {
                lvi.BackColor = Color.Salmon;
            }            

            tbCC.Tag = null;

            tbCC.Text = "";
            tbCC.Enabled = false;
            cbDF.Enabled = false;
            cbFX.Enabled = false;
            cbGD.Enabled = false;
            dtpTime.Enabled = false;
            btnSave.Enabled = false;

            lvZD.Enabled = true;
        }

        /// <summary>
        /// Double-click or Enter on an item loads it for editing. Only TYPE 10 and 20 rows are
        /// editable; a 3202 row only copies its train number into the disabled box.
        /// </summary>
        private void lvZD_ItemActivate(object sender, EventArgs e)
        {
            if (lvZD.SelectedItems.Count > 0)
            {
                tbCC.Text = lvZD.SelectedItems[0].Text;
                DataRow dr = ((List<DataRow>)lvZD.SelectedItems[0].Tag)[0];

                if (dr["TYPE"].ToString() == "10" || dr["TYPE"].ToString() == "20")
                {
                    tbCC.Tag = dr;
                    cbDF.Tag = lvZD.SelectedItems[0];

                    tbCC.Enabled = true;
                    if (lvZD.SelectedItems[0].SubItems[1].Text == "D")
                    { cbDF.SelectedIndex = 0; }
                    else
                    { cbDF.SelectedIndex = 1; }
                    cbDF.Enabled = true;
                    // Selects by display text; the list's direction column and cbFX items both
                    // come from TEXT.
                    cbFX.SelectedItem = lvZD.SelectedItems[0].SubItems[2].Text;
                    cbFX.Enabled = true;
                    cbFX.Tag = "MODIFY";
                    cbGD.SelectedItem = lvZD.SelectedItems[0].SubItems[3].Text;
                    cbGD.Enabled = true;
                    dtpTime.Value = (DateTime)dr["START_TIME"];
                    dtpTime.Enabled = true;
                    btnSave.Enabled = true;

                    lvZD.Enabled = false;
                }
            }            
        }

        /// <summary>
        /// Shows the counts of the selected train. Its count row is the DtStream row whose
        /// STREAM_ID equals the train row's CONTENT_TYPE, and tlp.Tag keeps the train row only when
        /// that row exists, which gates btnCLOK_Click.
        /// </summary>
        private void lvZD_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvZD.SelectedItems.Count > 0)
            {
                // Every count box is reset to 0 first, and the boxes belong to no train, so counts
                // from the previously selected train never carry over when the new one has no stream
                // row or lists fewer names.
                for (int i = 0; i < tlp.Controls.Count; i++)
                {
                    if (tlp.Controls[i] is TextBox)
                    {
                        ((TextBox)tlp.Controls[i]).Text = "0";
                    }
                }
                tlp.Tag = null;

                DataRow dr = ((List<DataRow>)lvZD.SelectedItems[0].Tag)[0];

                DataRow[] drStream = dtStream.Select("STREAM_ID='" + dr["CONTENT_TYPE"].ToString() + "'");
                if (drStream.Length > 0)
                {
                    tlp.Tag = dr;

                    // DETAIL holds name/count pairs, each ended by '.', so the last split piece is
                    // empty and skipped: A/3.C/5. splits into A/3, C/5 and an empty piece. Each
                    // name must match a box Name, otherwise the lookup yields null and setting
                    // Text throws.
                    string[] strs = drStream[0]["DETAIL"].ToString().Split('.');
                    for (int i = 0; i < strs.Length - 1; i++)
                    {
                        string[] strs2 = strs[i].Split('/');
                        ((TextBox)tlp.Controls[strs2[0]]).Text = strs2[1];
                    }
                }
            }            
        }

        /// <summary>
        /// Writes the shown counts back to the selected train's count row and saves that one row at
        /// once, apart from btnOK. Departures are refused, and errors and a refused save are shown
        /// in a message box.
        /// </summary>
        private void btnCLOK_Click(object sender, EventArgs e)
        {
            if (tlp.Tag is DataRow)
            {
                try
                {
                    DataRow dr = (DataRow)tlp.Tag;
                    if (dr["TYPE"].ToString() != "20")
                    {
                        DataRow ReDr = dtStream.Select("STREAM_ID='" + dr["CONTENT_TYPE"].ToString() + "'")[0];
                        
                        string detail = "";
                        // Boxes are visited in tlp order and only text other than exactly 0 is
                        // kept, so an emptied box is written with an empty count. With boxes A=3,
                        // B=0, C=5 the result is A/3.C/5., the format read above.
                        for (int i = 0; i < tlp.Controls.Count; i++)
                        {
                            if (tlp.Controls[i] is TextBox && ((TextBox)tlp.Controls[i]).Text != "0")
                            {
                                detail += ((TextBox)tlp.Controls[i]).Name + "/" + ((TextBox)tlp.Controls[i]).Text + ".";
                            }
                        }
                        ReDr["DETAIL"] = detail;

                        DataTable ndt = dtStream.Clone();
                        // ImportRow keeps the row's state and original values in the one-row copy.
                        ndt.ImportRow(ReDr);
                        Result rs = Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode,"", new DataTable[] { ndt });
                        if (!rs.Status)
                        {
                            // RejectChanges undoes every pending change in dtStream, including the
                            // DETAIL just written, returning it to the last accepted state.
                            dtStream.RejectChanges();
                            throw new Exception("写入数据库失败。");
                        }
                        dtStream.AcceptChanges();
                        MessageBox.Show("车流数据存储成功");
                    }
                    else
                    {
                        throw new Exception("出发车车流请在对应编组处修改。");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("车流数据存储失败\r\n" + ex.Message);
                }
            }
        }
    }
}
