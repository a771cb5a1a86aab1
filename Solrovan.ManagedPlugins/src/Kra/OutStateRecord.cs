using System;

namespace Kra
{
  public enum EvtTypeEnum
  {
    /// <summary>The state of an output when logging starts.</summary>
    EvtInitialState,
    /// <summary>An output was added or removed.</summary>
    EvtSetup,
    EvtSwitch,
    EvtReserve,
    EvtAbnormal
  }

  /// <summary>
  /// One line of the CSV log: the output's new state, or for a removed output its id alone.
  /// </summary>
  public class OutStateRecord
  {
    private static readonly string[] Fields = { "Time", "Event", "OutId", "OutName", "SrcName", "SrcUserName", "SrcRtpn", "NodeIp", "NodeOut", "Reserve", "Abnormal" };

    public string Time;
    public EvtTypeEnum Event;
    public string OutId;
    public string OutName;
    public string SrcName;
    public string SrcUserName;
    public string SrcRtpn;
    public string NodeIp;
    public string NodeOut;
    public string Reserve;
    public string Abnormal;

    public OutStateRecord(Diff<string, OutState> diff, EvtTypeEnum evt)
    {
      Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
      Event = evt;
      OutId = diff.Key;
      if (diff.New == null)
        return;
      OutInfo info = diff.New.Info;
      OutName = info.Name;
      SrcName = info.SrcName;
      SrcUserName = info.SrcUserName;
      SrcRtpn = info.SrcRtpn.ToString();
      NodeIp = info.NodeIp;
      NodeOut = info.NodeOut.ToString();
      Reserve = info.Reserve ? "1" : "0";
      Abnormal = info.Abnormal;
    }

    public static string[] GetAvailableFields()
    {
      return (string[])Fields.Clone();
    }
  }
}
