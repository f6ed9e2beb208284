/*
 * Holds one timed element with a gjhh string: the constructor stores the start and end time,
 * detail rows and content row in members inherited from Element. It keeps gjhh in its own field,
 * which the Gjhh property reads and replaces.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Ixvonix.Client.AppPages_ZD.NewZD
{
    public class Ele_QS:Element
    {

        #region 字段
        private string gjhh;
        #endregion

        #region 属性

        /// <summary>
        /// 返回或者设置挂机会合
        /// </summary>
        public string Gjhh
        {
            get { return gjhh; }
            set { gjhh = value; }
        }
        #endregion

        #region 构造函数

        public Ele_QS(DateTime start_time, DateTime end_time, List<DataRow> detail, DataRow content, string gjhh, Stream stream)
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
