using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Ixvonix.Client.AppPages_ZD
{
    public partial class ZD_SelectWorkZone : Form
    {
        private ZD_Default mainf;

        /// <summary>
        /// 班别（zdBB 的小时）
        /// </summary>
        private List<int> lBB = new List<int>();

        public ZD_SelectWorkZone()
        {
            InitializeComponent();
        }

        public ZD_SelectWorkZone(ZD_Default mainf, List<int> lBB, DataTable dtZYR)
        {
            this.mainf = mainf;
            this.lBB = lBB;

            InitializeComponent();

            dtpDate.Value = DateTime.Today;
            // Each zdBB hour runs to the next one and the last back to the first, so 7/19 gives
            // 7:00-19:00 and 19:00-7:00.
            for (int i = 0; i < lBB.Count; i++)
            {
                cbBB.Items.Add(lBB[i] + ":00-" + lBB[(i + 1) % lBB.Count] + ":00");
            }
            foreach (DataRow dr in dtZYR.Rows)
            {
                cbZYR.Items.Add(dr["NAME"].ToString());
            }
            cbBB.SelectedIndex = 0;
            cbZYR.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mainf.WorkDate = dtpDate.Value.Date;
            mainf.Stime = lBB[cbBB.SelectedIndex];
            // The end hour is kept less one, because ZD_Default hands Etime + 1 to the chart.
            mainf.Etime = (lBB[(cbBB.SelectedIndex + 1) % lBB.Count] + 23) % 24;
            mainf.WorkTime = cbBB.SelectedItem.ToString();
            mainf.Master = cbZYR.SelectedItem.ToString();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
