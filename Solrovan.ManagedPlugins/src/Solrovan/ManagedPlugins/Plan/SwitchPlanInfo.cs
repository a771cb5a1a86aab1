/*
 * Builds a switch plan description from a configuration event and then validates plan objects
 * against it. _CreateFromEvent reads the numbered output and source entries and creates at most
 * one input axis and one reserve axis. It groups outputs into line types by which of the two axes
 * they use and makes one SwitchLine per usable output. The Inputs and Outputs lookups filled
 * during that pass are what Validate later uses to resolve ids and copy display names.
 * CreateFromEvent wraps construction and returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using Solrovan.Events;
using Solrovan.PlanGrid.RetranslationPlanGrid;

namespace Solrovan.ManagedPlugins.Plan
{
    public class SwitchPlanInfo : IPlanInformation
    {
        /// <summary>
        /// These are keyed by source id and output channel id, and are filled only during
        /// _CreateFromEvent, where a repeated id replaces the earlier entry.
        /// </summary>
        private Dictionary<string, SwitchInterval> Inputs = new Dictionary<string, SwitchInterval>();
        private Dictionary<string, SwitchLine> Outputs = new Dictionary<string, SwitchLine>();

        public virtual string PlanStoreFolder
        {
            get
            {
                return PlanFolder;
            }
        }

        private string PlanFolder;

        private IEditionData _EditionData = new EditionData();

        public IEditionData EditionData
        {
            get
            {
                return _EditionData;
            }
        }

        private Solrovan.PlanGrid.IDrawInterval _DrawInterval = new DrawInterval();

        public Solrovan.PlanGrid.IDrawInterval DrawInterval
        {
            get
            {
                return _DrawInterval;
            }
        }

        /// <summary>
        /// Does a linear search over the known line types and returns a new line bound to this
        /// plan, or null when the type string is unknown.
        /// </summary>
        public ILineData CreateLineObject(string line_type)
        {
            foreach (LineTypeInfo linfo in LineTypes)
                if (linfo.Type == line_type)
                    return new SwitchLine(this, linfo);
            return null;
        }

        public ILineData CreateLineObject(ILineData linedata)
        {
            return (linedata == null) ? null : ((SwitchLine)linedata).Clone();
        }

        /// <summary>
        /// Dispatches on the exact runtime type, so a subclass of SwitchInterval or SwitchLine
        /// reaches the throw at the end. On success it also rewrites UserName, and for intervals
        /// possibly BackgroundColor.
        /// </summary>
        public bool Validate(IMetaData to_validate, ref string user_message)
        {
            if (to_validate == null)
            {
                user_message = "Null object";
                return false;
            }
            if (to_validate.GetType() == typeof(SwitchInterval))
            {
                SwitchInterval dta = (SwitchInterval)to_validate;
                SwitchInterval src = null;
                // An interval with a source id must name a known input, and it takes that input's
                // display name.
                if (dta.SourceId != null)
                {
                    Inputs.TryGetValue(dta.SourceId, out src);
                    if (src == null)
                    {
                        user_message = "Unknown source channel identifier:" + dta.SourceId;
                        return false;
                    }
                    to_validate.UserName = src.UserName;
                }
                else if (!dta.Reserve.HasValue)
                {
                    user_message = "No source and reserve information found";
                    return false;
                }
                // A reserve value overrides the display name even when a source id was also set.
                if (dta.Reserve.HasValue)
                    dta.UserName = dta.Reserve.Value
                        ? Localization.Getting.EO("Enable reserve", "Разрешить резерв")
                        : Localization.Getting.EO("Disable reserve", "Запретить резерв");
                // An interval with no source id is a reserve interval and needs the reserve axis
                // to exist.
                if (dta.SourceId == null && GetAxisInfo("reserve") == null)
                {
                    user_message = "No reserve axis for a reserve interval";
                    return false;
                }
                // Reserve intervals find their template by SourceUserName, such as the enable or
                // disable reserve text set up in _CreateFromEvent, to pick up its color.
                if (dta.SourceId == null)
                    foreach (SwitchInterval reserve_src in GetAxisInfo("reserve").Sources)
                        if (reserve_src.SourceUserName == dta.SourceUserName)
                        {
                            src = reserve_src;
                            break;
                        }
                // With no matching source, the interval keeps its current background color.
                if (src != null)
                    dta.BackgroundColor = src.BackgroundColor;
                return true;
            }
            if (to_validate.GetType() == typeof(SwitchLine))
            {
                SwitchLine dta = (SwitchLine)to_validate;
                SwitchLine output = null;
                // A null output id fails here without a dictionary lookup, and the message then
                // ends with an empty id.
                if (dta.OutputChannelId == null || !Outputs.TryGetValue(dta.OutputChannelId, out output))
                {
                    user_message = "Unknown output id:" + dta.OutputChannelId;
                    return false;
                }
                dta.UserName = output.UserName;
                return true;
            }
            throw new DigiException("Can't validate object, unknown type:" + to_validate.GetType().ToString());
        }

        public LineTypeInfo GetLineTypeInfo(string type)
        {
            foreach (LineTypeInfo linfo in LineTypes)
                if (linfo.Type == type)
                    return linfo;
            return null;
        }

        public AxisInfo GetAxisInfo(string axis_type)
        {
            foreach (AxisInfo axis in Axises)
                if (axis.Type == axis_type)
                    return axis;
            return null;
        }

        private List<LineTypeInfo> LineTypes = new List<LineTypeInfo>();
        private List<AxisInfo> Axises = new List<AxisInfo>();
        private List<ILineObject> LineObjects = new List<ILineObject>();

        public List<AxisInfo> GetAxises()
        {
            return Axises;
        }

        public List<ILineObject> GetLineObjects()
        {
            return LineObjects;
        }

        /// <summary>
        /// Missing count keys count as zero, and missing name keys become empty strings. A missing
        /// plans folder is only logged, and construction continues.
        /// </summary>
        private static SwitchPlanInfo _CreateFromEvent(IEvent evt)
        {
            SwitchPlanInfo res = new SwitchPlanInfo();
            res.PlanFolder = (string)evt.GetValue("PlansPath");
            if (!System.IO.Directory.Exists(res.PlanFolder))
                Sys.DebugLog.DoDbgLog("ERR_MSG", "Switch plan", "Directory " + res.PlanFolder + " is not found.", Sys.EVT_LOG_TYPE.ELT_ERROR);
            AxisInfo src_axis = null;
            AxisInfo rev_axis = null;
            int outs_cnt = Convert.ToInt32(evt.GetValue("outs\\count") ?? 0);
            int srcs_cnt = Convert.ToInt32(evt.GetValue("srcs\\count") ?? 0);
            for (int idx = 0; idx < outs_cnt; idx++)
            {
                // The index is padded to two digits, so idx 3 reads keys under outs\out03, while
                // idx 123 gives out123.
                string path = "outs\\out" + idx.ToString("00");
                string out_id = (string)(evt.GetValue(path + "\\name") ?? "");
                string out_name = (string)(evt.GetValue(path + "\\user_name") ?? "");
                bool has_switch = Convert.ToInt32(evt.GetValue(path + "\\switch") ?? 0) != 0;
                bool has_reserve = Convert.ToInt32(evt.GetValue(path + "\\reserve") ?? 0) != 0;
                // The input axis and all srcs_cnt sources are created once, on the first output
                // with the switch flag. If no output has that flag, Inputs stays empty and every
                // source id later fails validation.
                if (has_switch && src_axis == null)
                {
                    src_axis = new AxisInfo();
                    src_axis.Type = "input";
                    src_axis.UserTypeName = Localization.Getting.EO("Inputs", "Входы");
                    for (int sidx = 0; sidx < srcs_cnt; sidx++)
                    {
                        SwitchInterval src = new SwitchInterval(null, src_axis);
                        string src_path = "srcs\\src" + sidx.ToString("00");
                        src.SourceId = (string)(evt.GetValue(src_path + "\\name") ?? "");
                        src.UserName = (string)(evt.GetValue(src_path + "\\user_name") ?? "");
                        src_axis.Sources.Add(src);
                        // A duplicate id leaves the count unchanged, which is how it is detected.
                        // The later source replaces the earlier one in Inputs, but both stay in
                        // the axis.
                        int cnt_before = res.Inputs.Count;
                        res.Inputs[src.SourceId] = src;
                        if (cnt_before == res.Inputs.Count)
                            Sys.DebugLog.DoDbgLog("ERR_MSG", "Switch plan", "Initialization. Duplicated input id:" + src.SourceId, Sys.EVT_LOG_TYPE.ELT_WARNING);
                    }
                }
                // The reserve axis holds exactly two templates, enable first and disable second.
                // ReservedChannel.SaveData picks them by the indices 0 and 1.
                if (has_reserve && rev_axis == null)
                {
                    rev_axis = new AxisInfo();
                    rev_axis.Type = "reserve";
                    rev_axis.UserTypeName = Localization.Getting.EO("Reserve", "Резерв");
                    SwitchInterval src = new SwitchInterval(null, rev_axis);
                    src.SourceUserName = Localization.Getting.EO("Enable reserve", "Разрешить резерв");
                    src.Reserve = true;
                    rev_axis.Sources.Add(src);
                    src = new SwitchInterval(null, rev_axis);
                    src.SourceUserName = Localization.Getting.EO("Disable reserve", "Запретить резерв");
                    src.Reserve = false;
                    rev_axis.Sources.Add(src);
                }
                if (has_reserve || has_switch)
                {
                    // For example, an output with both flags gets type "SR", switch only gives
                    // "S", and reserve only gives "R". Outputs with neither flag are skipped
                    // entirely.
                    string type = (has_switch ? "S" : "") + (has_reserve ? "R" : "");
                    LineTypeInfo linfo = res.GetLineTypeInfo(type);
                    // Outputs with the same flag combination share one LineTypeInfo, whose axis
                    // list puts the input axis before the reserve axis.
                    if (linfo == null)
                    {
                        linfo = new LineTypeInfo();
                        linfo.Type = type;
                        linfo.UserTypeName = type;
                        if (has_switch)
                            linfo.AxisInfo.Add(src_axis);
                        if (has_reserve)
                            linfo.AxisInfo.Add(rev_axis);
                        // Line type information
                        res.LineTypes.Add(linfo);
                    }
                    SwitchLine line = new SwitchLine(res, linfo);
                    line.OutputChannelId = out_id;
                    line.UserName = out_name;
                    res.LineObjects.Add(line);
                    // A duplicated output id still adds a second line to LineObjects, while
                    // Outputs keeps only the later one.
                    int cnt_before = res.Outputs.Count;
                    res.Outputs[out_id] = line;
                    if (cnt_before == res.Outputs.Count)
                        Sys.DebugLog.DoDbgLog("ERR_MSG", "Switch plan", "Initialization. Duplicated output id:" + out_id, Sys.EVT_LOG_TYPE.ELT_WARNING);
                }
            }
            // The axes are added after the loop, with input before reserve, and only if some
            // output created them.
            if (src_axis != null)
                res.Axises.Add(src_axis);
            if (rev_axis != null)
                res.Axises.Add(rev_axis);

            return res;
        }

        /// <summary>
        /// Any exception during construction, including a cast failure on an event value, is logged
        /// as a warning, and the caller receives null.
        /// </summary>
        public static SwitchPlanInfo CreateFromEvent(IEvent evt)
        {
            try
            {
                return _CreateFromEvent(evt);
            }
            catch (Exception ex)
            {
                Sys.DebugLog.DoDbgLog("ERR_MSG", "Switch plan", "Can't init by event:" + ex.ToString(), Sys.EVT_LOG_TYPE.ELT_WARNING);
                return null;
            }
        }
    }
}
