/*
 * Holds one timed element keyed by a cc string, with an original_time kept apart from its start
 * and end, and an optional link to an Ele_JT. The constructor fills the members inherited from
 * Element and the cc and original_time fields. The link is exposed as Jt_obj near the end of the
 * class and stays null until a caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Ixvonix.Client.AppPages_ZD.NewZD
{
    public class Ele_DD:Element
    {
        #region 字段
        private DateTime original_time;
        private string cc;
        /// <summary>
        /// Only the Jt_obj setter writes this field.
        /// </summary>
        private Ele_JT jt_obj;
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
        public Ele_DD(DateTime start_time, DateTime end_time, List<DataRow> detail, string cc, DateTime original_time, DataRow content, Stream stream)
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

        #region 对外接口
        public Ele_JT Jt_obj
        {
            get { return jt_obj; }
            set { jt_obj = value; }
        }
        #endregion
    }
}
