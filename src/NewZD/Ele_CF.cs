/*
 * Holds one timed element keyed by a cc string, with an original_time kept apart from its start
 * and end. The constructor writes the start, end, detail rows and content row into members
 * inherited from Element. It stores cc and original_time in its own fields, which the two
 * properties read and replace.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Ixvonix.Client.AppPages_ZD.NewZD
{
    public class Ele_CF:Element
    {
        #region 字段

        /// <summary>
        /// Comes from its own constructor argument, separate from start_time; nothing in this class
        /// keeps the two in step.
        /// </summary>
        private DateTime original_time;
        private string cc;

        #endregion

        #region 属性

        public DateTime Original_time
        {
            get { return original_time; }
            set { original_time = value; }
        }
        public string Cc
        {
            get { return cc; }
            set { cc = value; }
        }
        #endregion

        #region 构造函数

        public Ele_CF(DateTime start_time, DateTime end_time, List<DataRow> detail, string cc, DateTime original_time, DataRow content, Stream stream)
        {
            Start_time = start_time;
            End_time = end_time;
            Detail = detail;
            this.cc = cc;
            this.original_time = original_time;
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
