using System;
using System.Collections.Generic;
using System.Linq;
using Solrovan.Events;

namespace Kra
{
  /// <summary>
  /// One output of the commutator as AXIA_COMM_NOTIFY reports it. Abnormal is the failure text;
  /// empty means the output is OK.
  /// </summary>
  public struct OutInfo
  {
    public string Id;
    public string Name;
    public string SrcName;
    public string SrcUserName;
    public int SrcRtpn;
    public string NodeIp;
    public int NodeOut;
    public bool Reserve;
    public string Abnormal;

    public bool IsAbnormal
    {
      get { return !string.IsNullOrEmpty(Abnormal); }
    }
  }

  public class OutState
  {
    public OutInfo Info;
  }

  /// <summary>
  /// A null New means the item was removed, a null Previous that it was added.
  /// </summary>
  public class Diff<TKey, TValue>
  {
    public TKey Key;
    public TValue New;
    public TValue Previous;
  }

  public class CommStateDiffType
  {
    /// <summary>
    /// The newer state was a full one.
    /// </summary>
    public bool FullState;
    public List<Diff<string, OutState>> OutDiffs = new List<Diff<string, OutState>>();
  }

  /// <summary>
  /// The commutator's outputs by id. AXIA_COMM_NOTIFY holds "active" (int, 0 = no data),
  /// "delta" (int, 1 = only the outputs that changed) and "outs\count" outputs
  /// "outs\outNN\{id,name,src_name,src_user_name,src_rtpn,node_ip,node_out,reserve,abnormal}",
  /// NN = 00, 01, ...; reserve is 1 for an output on reserve.
  /// </summary>
  public class CommutatorStateType
  {
    private readonly Dictionary<string, OutState> Outs = new Dictionary<string, OutState>();

    /// <summary>
    /// A full state has been received.
    /// </summary>
    public bool FullState;
    /// <summary>
    /// Only delta states have been received, so the outputs known may be a part of them.
    /// </summary>
    public bool DeltaState;
    /// <summary>
    /// Every output is on reserve.
    /// </summary>
    public bool TotalReserve;
    /// <summary>
    /// When every output has failed, their failure texts, one a line; else empty.
    /// </summary>
    public string TotalAbnormal = "";

    public bool IsTotalAbnormal
    {
      get { return !string.IsNullOrEmpty(TotalAbnormal); }
    }

    public void FillFromEvent(IEvent evt)
    {
      DeltaState = ToInt(evt.GetValue("delta")) != 0;
      FullState = !DeltaState;
      int count = ToInt(evt.GetValue("outs\\count"));
      for (int i = 0; i < count; i++)
      {
        IValueContainer node = evt.FindNode("outs\\out" + i.ToString("00"));
        if (node == null)
          continue;
        OutInfo info = new OutInfo();
        info.Id = Convert.ToString(node.GetValue("id"));
        info.Name = Convert.ToString(node.GetValue("name"));
        info.SrcName = Convert.ToString(node.GetValue("src_name"));
        info.SrcUserName = Convert.ToString(node.GetValue("src_user_name"));
        info.SrcRtpn = ToInt(node.GetValue("src_rtpn"));
        info.NodeIp = Convert.ToString(node.GetValue("node_ip"));
        info.NodeOut = ToInt(node.GetValue("node_out"));
        info.Reserve = ToInt(node.GetValue("reserve")) != 0;
        info.Abnormal = Convert.ToString(node.GetValue("abnormal"));
        Outs[info.Id] = new OutState { Info = info };
      }
    }

    /// <summary>
    /// The outputs of newer that are new or changed here and, when newer is a full state, the
    /// outputs that it no longer has.
    /// </summary>
    public CommStateDiffType FindDifference(CommutatorStateType newer)
    {
      CommStateDiffType diff = new CommStateDiffType { FullState = newer.FullState };
      foreach (KeyValuePair<string, OutState> out_state in newer.Outs)
      {
        OutState previous;
        Outs.TryGetValue(out_state.Key, out previous);
        if (previous == null || !previous.Info.Equals(out_state.Value.Info))
          diff.OutDiffs.Add(new Diff<string, OutState> { Key = out_state.Key, New = out_state.Value, Previous = previous });
      }
      if (newer.FullState)
        foreach (KeyValuePair<string, OutState> out_state in Outs)
          if (!newer.Outs.ContainsKey(out_state.Key))
            diff.OutDiffs.Add(new Diff<string, OutState> { Key = out_state.Key, Previous = out_state.Value });
      return diff;
    }

    public void ApplyDiff(CommStateDiffType diff)
    {
      foreach (Diff<string, OutState> out_diff in diff.OutDiffs)
        if (out_diff.New == null)
          Outs.Remove(out_diff.Key);
        else
          Outs[out_diff.Key] = out_diff.New;
      FullState |= diff.FullState;
      DeltaState = !FullState;
    }

    public void SetCalculatedStates()
    {
      TotalReserve = Outs.Count > 0 && Outs.Values.All(o => o.Info.Reserve);
      if (Outs.Count > 0 && Outs.Values.All(o => o.Info.IsAbnormal))
        TotalAbnormal = string.Join("\n", Outs.Values.Select(o => o.Info.Id + ": " + o.Info.Abnormal));
      else
        TotalAbnormal = "";
    }

    private static int ToInt(object value)
    {
      int result;
      int.TryParse(Convert.ToString(value), out result);
      return result;
    }
  }
}
