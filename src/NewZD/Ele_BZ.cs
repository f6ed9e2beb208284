/*
 * Holds one timed element built from a start and end time, a list of detail rows, a content row
 * and a gjhh string. The constructor puts the first four into members inherited from Element and
 * keeps gjhh in its own field. Cf_obj can point at an Ele_CF but starts null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Ixvonix.Client.AppPages_ZD.NewZD
{
    public class Ele_BZ:Element
    {
        #region 字段
        private string gjhh;
        /// <summary>
        /// Stays null after construction; only the Cf_obj setter assigns it.
        /// </summary>
        private Ele_CF cf_obj;
        #endregion

        #region 属性
        //返回或设置被换挂车次
        public Ele_CF Cf_obj
        {
            get { return cf_obj; }
            set { cf_obj = value; }
        }

        //返回或设置挂机会合
        public string Gjhh
        {
            get { return gjhh; }
            set { gjhh = value; }
        }
        #endregion

        #region 构造函数

        public Ele_BZ(DateTime start_time, DateTime end_time, List<DataRow> detail, DataRow content, string gjhh, Stream stream)
        {
            Start_time = start_time;
            End_time = end_time;
            Detail = detail;
            this.gjhh = gjhh;
            Content = content;
        }

        #endregion

        #region 交互方法

        public override void DrawSelf(Graphics g)
        {
        }

        #endregion
    }
}
