using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Ixvonix.Client.PresentationService;
using Ixvonix.Common;

namespace Ixvonix.Client.AppPages_ZD
{
    /// <summary>
    /// 过表：把本表的结束车辆数和未完成的作业交给下一表，作为其前置信息
    /// </summary>
    public partial class ZD_GB : Form
    {
        /// <summary>
        /// 交给下一表的前置信息
        /// </summary>
        private DataTable dtGB = new DataTable();

        public ZD_GB()
        {
            InitializeComponent();
        }

        public ZD_GB(string tableID, DataTable body, DataTable prev, DataTable stream)
        {
            InitializeComponent();
            dtGB = prev.Clone();

            // End counts: the starting counts handed to this table, then every stream row that has
            // a TIME, in time order, with the chart's replay rule: a request (10) adds, others take off.
            Dictionary<string, int> dicCL = new Dictionary<string, int>();
            foreach (DataRow dr in prev.Select("POSITION='CL'"))
            {
                addCounts(dicCL, dr["DETAIL"].ToString(), 1);
            }
            foreach (DataRow dr in stream.Select("TIME is not null", "TIME"))
            {
                DataRow[] port = body.Select("LINEID='" + dr["LINE_ID"].ToString() + "'");
                if (port.Length == 0)
                {
                    port = prev.Select("PK='" + dr["LINE_ID"].ToString() + "'");
                }
                if (port.Length > 0)
                {
                    addCounts(dicCL, dr["DETAIL"].ToString(), port[0]["TYPE"].ToString() == "10" ? 1 : -1);
                }
            }
            string detail = "";
            foreach (string name in dicCL.Keys)
            {
                if (dicCL[name] != 0)
                {
                    detail += name + "/" + dicCL[name].ToString() + ".";
                }
            }
            addRow(tableID, "CL", "", "CL", "", detail);
            lblCL.Text = "结束车辆数：" + detail;

            // Requests whose train has not arrived in this table (no 3201 for it) carry over, with
            // the stream that holds their counts.
            foreach (DataRow dr in body.Select("TYPE='10'"))
            {
                if (body.Select("TYPE='3201' and BZ='" + dr["BZ"].ToString() + "'").Length == 0)
                {
                    addRow(tableID, dr["LINEID"], "10", dr["POSITION2"], dr["BZ"], dr["CONTENT_TYPE"]);
                }
            }
            foreach (DataRow dr in prev.Select("TYPE='10'"))
            {
                if (body.Select("TYPE='3201' and BZ='" + dr["CONTENT"].ToString() + "'").Length == 0)
                {
                    addRow(tableID, dr["PK"], "10", dr["POSITION"], dr["CONTENT"], dr["DETAIL"]);
                }
            }
            // Departure jobs whose train leaves in a later table (no 20 for it). Their counts were
            // already taken off in this table.
            foreach (DataRow dr in body.Select("TYPE='3202'"))
            {
                if (body.Select("TYPE='20' and BZ='" + dr["BZ"].ToString() + "'").Length == 0)
                {
                    addRow(tableID, dr["LINEID"], "3202", dr["POSITION2"], dr["BZ"], "");
                }
            }
        }

        /// <summary>
        /// Adds (sign 1) or takes off (sign -1) the "name/count." entries of a DETAIL.
        /// </summary>
        private void addCounts(Dictionary<string, int> dicCL, string detail, int sign)
        {
            string[] lines = detail.Split('.');
            for (int l = 0; l < lines.Length - 1; l++)
            {
                string name = lines[l].Split('/')[0];
                int count = Convert.ToInt32(lines[l].Split('/')[1]) * sign;
                dicCL[name] = dicCL.ContainsKey(name) ? dicCL[name] + count : count;
            }
        }

        private void addRow(string tableID, object pk, string type, object position, object content, object detail)
        {
            DataRow dr = dtGB.NewRow();
            dr["PK"] = pk;
            dr["TABLEID"] = tableID;
            dr["TYPE"] = type;
            dr["POSITION"] = position;
            dr["CONTENT"] = content;
            dr["DETAIL"] = detail;
            dtGB.Rows.Add(dr);

            if (type != "")
            {
                ListViewItem lvi = new ListViewItem(type == "10" ? "D" : "F");
                lvi.SubItems.Add(content.ToString());
                lvi.SubItems.Add(position.ToString());
                lvGB.Items.Add(lvi);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Result rs = Srv.bcf.Save("zdMgr", Srv.OnlineUser.StationCode, "", dtGB);
            if (rs.Status)
            {
                MessageBox.Show("数据保存成功！");
            }
            else
            {
                MessageBox.Show("数据保存失败！\r\n" + rs.Text);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
