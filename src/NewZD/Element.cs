/*
 * Holds data only: the times stay at DateTime.MinValue and Detail and Content stay null until set,
 * and each subclass decides how DrawSelf paints them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Ixvonix.Client.AppPages_ZD.NewZD
{
    /// <summary>
    /// 大表元素基类，定义了作业的开始时间、结束时间、明细信息和内容
    /// </summary>
    public abstract class Element
    {
        #region 属性
        public DateTime Start_time { get; set; }
        public DateTime End_time { get; set; }
        public List<DataRow> Detail { get; set; }
        public DataRow Content { get; set; }
        #endregion

        #region 交互方法
        public abstract void DrawSelf(Graphics g);
        #endregion
    }
}
