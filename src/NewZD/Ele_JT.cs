/*
 * Holds one timed element with a gjhh string. The constructor fills the start, end, detail rows
 * and content row inherited from Element and keeps gjhh in its own field. Unlike the other element
 * constructors here it takes no stream argument, and Ele_DD can hold an instance through Jt_obj.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Ixvonix.Client.AppPages_ZD.NewZD
{
    /// <summary>
    /// 技检作业类，定义了执行技检作业的开始时间、结束时间、明细信息等和挂机会合方法
    /// </summary>
    public class Ele_JT : Element
    {
        #region 字段
        private string gjhh;
        #endregion

        #region 属性
        //返回或设置挂机会合
        public string Gjhh
        {
            get { return gjhh; }
            set { gjhh = value; }
        }
        #endregion

        #region 构造函数
        public Ele_JT(DateTime start_time,DateTime end_time,List<DataRow> detail,DataRow content,string gjhh)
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
