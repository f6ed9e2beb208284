// Stand-in for the maker's BCFacadeService and, behind it, the zdMgr application server (neither can be
// had). It answers Get, Find and Save from a data set loaded from the seed file that the host's
// appSettings name (zdSeed) and kept in memory while the program runs.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using Ixvonix.Common;

namespace Ixvonix.Client.PresentationService
{
    public class BCFacadeService
    {
        private DataSet db = new DataSet();

        public BCFacadeService()
        {
            db.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["zdSeed"]), XmlReadMode.ReadSchema);
            db.AcceptChanges();
        }

        /// <summary>
        /// The station's chart layout, types and staff.
        /// </summary>
        public Result Get(string mgr, string station, string key)
        {
            return Ok("", new List<DataTable> { Where("ZDGS", dr => Is(dr, "STATIONCODE", station)), Where("ZDLX", dr => Is(dr, "STATIONCODE", station)), Where("ZYR", dr => Is(dr, "STATIONCODE", station)) });
        }

        public Result Find(string mgr, string station, string key, params object[] args)
        {
            switch (key)
            {
                case "DB":
                    return Ok("", Where("ZW", dr => Is(dr, "QBID", args[0].ToString())));
                case "FB":
                    return Ok("", Where("FBZW", dr => Is(dr, "BZ", args[0].ToString()) && dr["TIME"] != DBNull.Value && ((DateTime)dr["TIME"]).Date == ((DateTime)args[1]).Date));
                case "GetDJ":
                    DataTable plans = Where("GJHML", dr => Is(dr, "STATIONCODE", station));
                    return Ok("", new DataTable[] { Where("DJ", dr => Is(dr, "STATIONCODE", station)), plans, Where("GJHZW", dr => plans.Select("GJHH='" + dr["GJHH"].ToString().Replace("'", "''") + "'").Length > 0) });
                default:
                    return OpenTable(station, DateTime.ParseExact(key, "yyyy-MM-dd", CultureInfo.InvariantCulture), args);
            }
        }

        /// <summary>
        /// Opens the shift's table: args are start hour, end hour, duty master and user.
        /// </summary>
        private Result OpenTable(string station, DateTime date, object[] args)
        {
            string tableId = date.ToString("yyyyMMdd") + Convert.ToInt32(args[0]).ToString("00");
            if (Where("HEAD", dr => Is(dr, "STATIONCODE", station) && Is(dr, "TABLEID", tableId)).Rows.Count == 0)
            {
                DataRow h = db.Tables["HEAD"].NewRow();
                h["TABLEID"] = tableId;
                h["STATIONCODE"] = station;
                h["WORKDATE"] = date;
                h["STIME"] = args[0];
                h["ETIME"] = args[1];
                h["MASTER"] = args[2];
                h["USERNAME"] = args[3];
                db.Tables["HEAD"].Rows.Add(h);
                db.AcceptChanges();
            }
            // The table handed over to this one is the station's latest before it.
            string prevId = "";
            foreach (DataRow dr in db.Tables["HEAD"].Rows)
            {
                string id = dr["TABLEID"].ToString();
                if (Is(dr, "STATIONCODE", station) && string.CompareOrdinal(id, tableId) < 0 && string.CompareOrdinal(id, prevId) > 0)
                {
                    prevId = id;
                }
            }
            DataTable prev = Where("PREV", dr => Is(dr, "TABLEID", prevId));
            if (prev.Select("POSITION='CL'").Length == 0)
            {
                DataRow cl = prev.NewRow();
                cl["PK"] = "CL";
                cl["TABLEID"] = prevId;
                cl["POSITION"] = "CL";
                cl["DETAIL"] = "";
                prev.Rows.Add(cl);
                prev.AcceptChanges();
            }
            HashSet<string> named = new HashSet<string>();
            foreach (DataRow dr in prev.Rows)
            {
                named.Add(dr["DETAIL"].ToString());
            }
            return Ok(tableId, new List<DataTable> {
                Where("HEAD", dr => Is(dr, "STATIONCODE", station) && Is(dr, "TABLEID", tableId)),
                Where("BODY", dr => Is(dr, "ZMLM", station) && Is(dr, "TABLEID", tableId)),
                prev,
                db.Tables["ZW"].Clone(),
                db.Tables["FBZW"].Clone(),
                Where("STREAM", dr => Is(dr, "ZMLM", station) && (Is(dr, "TABLEID", tableId) || named.Contains(dr["STREAM_ID"].ToString()))) });
        }

        /// <summary>
        /// Every non-deleted row replaces the stored row with its PK (PREV: its TABLEID and PK) or is
        /// added. Nothing is stored when a table with rows has a name the server doesn't know.
        /// </summary>
        public Result Save(string mgr, string station, string key, params DataTable[] tables)
        {
            foreach (DataTable dt in tables)
            {
                if (dt.Rows.Count > 0 && !db.Tables.Contains(dt.TableName))
                {
                    return new Result { Status = false, Text = "zdMgr 不识别的表：" + dt.TableName };
                }
            }
            foreach (DataTable dt in tables)
            {
                if (dt.Rows.Count == 0)
                {
                    continue;
                }
                DataTable store = db.Tables[dt.TableName];
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    DataRow row = null;
                    foreach (DataRow s in store.Rows)
                    {
                        if (Is(s, "PK", dr["PK"].ToString()) && (store.TableName != "PREV" || Is(s, "TABLEID", dr["TABLEID"].ToString())))
                        {
                            row = s;
                        }
                    }
                    bool added = row == null;
                    if (added)
                    {
                        row = store.NewRow();
                    }
                    foreach (DataColumn c in store.Columns)
                    {
                        if (dt.Columns.Contains(c.ColumnName))
                        {
                            row[c.ColumnName] = dr[c.ColumnName];
                        }
                    }
                    if (added)
                    {
                        store.Rows.Add(row);
                    }
                }
            }
            db.AcceptChanges();
            return new Result { Status = true };
        }

        private static bool Is(DataRow dr, string column, string value)
        {
            return dr[column].ToString() == value;
        }

        /// <summary>
        /// A copy of the stored rows that pass, with the stored table's name and columns.
        /// </summary>
        private DataTable Where(string table, Func<DataRow, bool> keep)
        {
            DataTable dt = db.Tables[table].Clone();
            foreach (DataRow dr in db.Tables[table].Rows)
            {
                if (keep(dr))
                {
                    dt.ImportRow(dr);
                }
            }
            return dt;
        }

        private static Result Ok(string text, object data)
        {
            return new Result { Status = true, Text = text, Data = data };
        }
    }
}
