/*
 * Watches one commutator module through events, logs each change in its outputs to CSV, drives an
 * alarm indicator and queues notification e-mails, and offers a tabbed panel for editing those
 * settings. SetSite loads the stored settings and connects to the event manager. ProcessConfig
 * records the commutator, and ConfigFinished subscribes to its notifications and asks for its
 * current state. Each notification is diffed against the held state, every changed output is
 * logged and mailed, and then the held state is updated. Settings live in the user-scoped nodes
 * Emails, Logger, Indic and Smtp, which are written on Shutdown and on every Save from the panel.
 */
using D3API.Common;
using Solrovan;
using Solrovan.Events;
using Solrovan.Helpers;
using Solrovan.IBasePluginMkInterface;
using Solrovan.Plugins;
using Solrovan.Sys;
using NetHelpers.Localized;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Solrovan.ManagedPlugins.Properties;
using CommonHandlers.EmailSender;
using Solrovan.Unisex;

namespace Kra
{
  [LocalizedDisplayName("txt_Axia_commutation_control", typeof(Resources))]
  [LocalizedDescription("txt_Axia_commutation_control_descr", typeof(Resources))]
  [LocalizedCategory("txt_Axia_commutation", typeof(Resources))]
  public class KRA_Control : UserControl, IBasePlugin, IWindowPlugin, IWindow, IConfigMember, IConfigPart, IEventEndPoint
  {
    /// <summary>
    /// These ids are both the values stored in the EnabledEvents setting and the keys CanSendMail
    /// looks up, so renaming one makes saved profiles stop matching it.
    /// </summary>
    private static class EvtStringId
    {
      public const string Switch = "switch";
      public const string Reserv = "reserv";
      public const string Abnormal = "abnormal";
    }

    /// <summary>
    /// Pairs a persisted event id with its translated caption. ToString returns Name, so the
    /// CheckedListBox shows the caption while ApplyEdit reads the Id.
    /// </summary>
    private class EventItem
    {
      public EventItem(string id, string name)
      {
        Id = id;
        Name = name;
      }

      public string Id;
      public string Name;
      public override string ToString()
      {
        return Name;
      }
    }

    /// <summary>
    /// Holds the last accepted commutator state and is also the object every lock here uses. Shown
    /// code changes it only in place through ApplyDiff and never reassigns it, which keeps all
    /// locks on one instance.
    /// </summary>
    private CommutatorStateType CommutatorState = new CommutatorStateType(); 

    /// <summary>
    /// Set only by ProcessConfig from the "commutator" line. ConfigFinished refuses to subscribe
    /// unless it is valid.
    /// </summary>
    private SolrovanModuleId Commutator;

    /// <summary>
    /// Its Params (folder and prefix) decide where records go. Whenever they change, OnSetLogWrite
    /// copies Enabled into LogWriteEnabled.
    /// </summary>
    private CsvLogWriter LogWriter = new CsvLogWriter(OutStateRecord.GetAvailableFields());
    /// <summary>
    /// Each handler checks this before WriteToLog.
    /// </summary>
    private bool LogWriteEnabled;
    /// <summary>
    /// Sent as STR_ID in SWITCH_IND events. An empty value suppresses all indicator events.
    /// </summary>
    private string AlarmInicatorId = "";

    private IPluginSite PluginSite;

    private IEventServerConnection EventSubscription; 

    /// <summary>
    /// Holds the EvtStringId values for which mail is sent. Loading an empty setting gives
    /// "".Split(',') = [""], a single empty entry that matches no id, so no mail goes out.
    /// </summary>
    private List<string> EmailEvents = new List<string>();
    private string EmailAddress;

    private IContainer components;
    private TabControl Tabber;
    private TabPage LogPage;
    private TabPage ErrorIndPage;
    private TextBox LogFolderPath;
    private Label label1;
    private Button LogFolderBrowse;
    private ComboBox ErrorIndicatorList;
    private Label label2;
    private TabPage EmailPage;
    private Label label4;
    private TextBox EmailEdit;
    private Button EditSettings;
    private Button SaveSettings;
    private TextBox LogFileNamePrefix;
    private Label label9;
    private TabPage SmtpPage;
    private Button SendTextEmail;
    private CheckBox EnableSSL;
    private TextBox SmtpPort;
    private TextBox SmtpServer;
    private Label label8;
    private Label label7;
    private CheckedListBox EmailEventList;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private Label label3;
    private TextBox TestMailAddress;

    /// <summary>
    /// Editing is disabled first so the panel opens read-only. Items are added in the fixed order
    /// Switch, Reserv, Abnormal, and DataToControl checks them by that index.
    /// </summary>
    public KRA_Control()
    {
      InitializeComponent();

      DisableEdit();

      EmailEventList.Items.Add(new EventItem(EvtStringId.Switch, TextTranslator.RET("Состояние выходов", "Commutation")));
      EmailEventList.Items.Add(new EventItem(EvtStringId.Reserv, TextTranslator.RET("Состояние резерва", "Change reserve state")));
      EmailEventList.Items.Add(new EventItem(EvtStringId.Abnormal, TextTranslator.RET("Состояние аварии", "Change failure state")));

      
    }
    #region IPlugin members
    /// <summary>
    /// PluginSite must be set before LoadProfile, which casts it for persistence and may fire an
    /// indicator event carrying its UniqueId. ConfigFinished later relies on the subscription
    /// created here.
    /// </summary>
    public void SetSite(IPluginSite site)
    {
      PluginSite = site;

      LoadProfile();


      EventSubscription = EventManager.Connect(this, "KraControlThread");
    }
    /// <summary>
    /// Settings are saved while PluginSite is still set, because SaveProfile reads it. A failed
    /// save is only logged, so the disconnect still happens.
    /// </summary>
    public void Shutdown()
    {
      SaveProfile();

      if (EventSubscription != null && EventSubscription.Connected)
        EventSubscription.Disconnect();

      EventSubscription = null;

      PluginSite = null;
    }
    /// <summary>
    /// Failures while creating or reparenting the window are reported as false rather than thrown.
    /// </summary>
    public bool CreateChildWnd(object parent_window)
    {
      try
      {
        CreateControl();
        WindowRelator.SetParent(this, parent_window);
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }
    public void SetWindowPosSize(int x, int y, int cx, int cy)
    {
      this.Location = new Point(x, y);
      this.Size = new Size(cx, cy);
    }
    public bool CanDestroyWindow()
    {
      return true;
    }
    public void DestroyWindow()
    {
      Dispose();
    }
    #endregion
    
    #region iConfigPart members
    /// <summary>
    /// Runs after all config lines. It subscribes to AXIA_COMM_NOTIFY from the commutator and then
    /// fires GET_AXIA_COMM_NOTIFY, so the first state arrives through OnEvent like any later
    /// change. It needs SetSite to have run, since it uses EventSubscription and PluginSite.
    /// </summary>
    public void ConfigFinished()
    {
      if (!Commutator.IsValid)
      {
        DebugLog.DoDbgLog(DbgProfile.MAIN, "Plugins", "You need to set commutator for KRA_Control modile!", EVT_LOG_TYPE.ETL_ERROR);
        return;
      }

      EventSubscription.Subscribe("AXIA_COMM_NOTIFY", null, Commutator.EventAddress);

      var getStateEvt = EventManager.CreateDigiEvent();

      getStateEvt.Type = "GET_AXIA_COMM_NOTIFY";
      getStateEvt.Receiver = Commutator.EventAddress;
      getStateEvt.Sender = PluginSite.UniqueId;

      EventManager.FireEvent(getStateEvt);
    }

    /// <summary>
    /// Only the "commutator" key is accepted, with exactly one value. ["commutator","X"] gives
    /// true, while ["commutator"] or three items give false, and any other key gives false. The
    /// array must hold at least one element.
    /// </summary>
    public bool ProcessConfig(string[] strings)
    {
      if (strings[0] == "commutator")
      {
        if (strings.Length != 2)
          return false;

        Commutator = new SolrovanModuleId(strings[1]);
      }
      else
        return false;

      return true;
    }
    #endregion
    #region IEventEndPoint members

    /// <summary>
    /// Returns the same id used as Sender on outgoing events. It reads PluginSite, which Shutdown
    /// clears.
    /// </summary>
    public string EventEndPointName
    {
      get { return PluginSite.UniqueId; }
    }

    /// <summary>
    /// Every event is accepted here; filtering by type happens in OnEvent.
    /// </summary>
    public bool OnAcceptEvent(IEvent evt)
    {
      return true;
    }
    #endregion

    //==================================================================
    private void LoadProfile()
    {
      // Starts from the default parameters, so a Logger node adds only the folder and prefix.
      // Without a Logger node, OnSetLogWrite is never called and the writer keeps its constructor
      // parameters.
      CsvLogWriter.ParamsStruct log_writer_params = CsvLogWriter.DefParams;
      IPluginSitePersist iPluginSitePersist = PluginSite as IPluginSitePersist;
      // Unlike in SaveProfile, this exception propagates out of SetSite.
      if (iPluginSitePersist == null)
        throw new DigiException("Can't get IPluginSitePersist from site to store settings!");
      IValueContainer iv = iPluginSitePersist.GetSettingsNode(SettingsScope.ByUser);

      IValueContainer loc = iv.FindNode("Emails");
      if (loc != null)
      {
        // Reads the comma-joined form written by SaveProfile, for example "switch,abnormal"
        // becomes ["switch","abnormal"].
        string evnts = Convert.ToString(loc.GetValue("EnabledEvents")??"");
        List<string> newls = new List<string>();
        newls.InsertRange(0,evnts.Split(','));
        EmailEvents = newls;

        EmailAddress = Convert.ToString(loc.GetValue("EmailAddress") ?? "");
      }

           
      loc = iv.FindNode("Logger");
      if (loc != null)
      {
        // A missing value becomes an empty string, not the default from DefParams.
        log_writer_params.FolderPath = Convert.ToString(loc.GetValue("Folder")??"");
        log_writer_params.NamePrefix = Convert.ToString(loc.GetValue("Prefix") ?? "");
        OnSetLogWrite(log_writer_params);
      }

      loc = iv.FindNode("Indic");
      if (loc != null)
      {
        AlarmInicatorId = Convert.ToString(loc.GetValue("IndicName") ?? "");
      }

      // The SMTP tab's server carries the mail too.
      loc = iv.FindNode("Smtp");
      if (loc != null)
      {
        SolrovanEnvironment.EmailSenderImpl.Host = Convert.ToString(loc.GetValue("Host") ?? "");
        // A missing port becomes 0, and a missing SSL flag becomes false.
        SolrovanEnvironment.EmailSenderImpl.Port = Convert.ToInt32(loc.GetValue("Port") ?? 0);
        SolrovanEnvironment.EmailSenderImpl.EnableSsl = Convert.ToBoolean(loc.GetValue("EnableSsl") ?? false);
      }

      // Runs even without an Indic node; with an empty id it does nothing. Otherwise it pushes the
      // current combined error flag to the indicator.
      OnSetAlarmInd(AlarmInicatorId);
    }
    private void SaveProfile()
    {
      try
      {
        // Reads from the writer, so what is saved is the applied folder and prefix, not the
        // contents of the text boxes.
        CsvLogWriter.ParamsStruct log_writer_params = LogWriter.Params;

        IPluginSitePersist iPluginSitePersist = PluginSite as IPluginSitePersist;
        if (iPluginSitePersist == null)
          throw new DigiException("Can't get IPluginSitePersist from site to store settings!");
        IValueContainer iv = iPluginSitePersist.GetSettingsNode(SettingsScope.ByUser);

        // Each section is written under the same node and value names that LoadProfile reads.
        IValueContainer loc = iv.CreateNode("Emails", "");
        string evnts = string.Join(",", EmailEvents.ToArray());
        loc.SetValue("EnabledEvents", evnts);
        loc.SetValue("EmailAddress", EmailAddress);

        loc = iv.CreateNode("Logger", "");
        loc.SetValue("Folder", log_writer_params.FolderPath);
        loc.SetValue("Prefix", log_writer_params.NamePrefix);

        loc = iv.CreateNode("Indic", "");
        loc.SetValue("IndicName", AlarmInicatorId);

        loc = iv.CreateNode("Smtp", "");
        loc.SetValue("Host", SolrovanEnvironment.EmailSenderImpl.Host);
        loc.SetValue("Port", SolrovanEnvironment.EmailSenderImpl.Port);
        loc.SetValue("EnableSsl", SolrovanEnvironment.EmailSenderImpl.EnableSsl);
      }
      catch (Exception ex)
      {
        // Errors are logged and never rethrown, so callers such as Shutdown and ApplyEdit carry
        // on.
        DigiException.AssertAndLog("SaveProfile failed",ex);
      }
    }
    /// <summary>
    /// Only AXIA_COMM_NOTIFY is handled; every event gets a null reply.
    /// </summary>
    public IEvent OnEvent(IEvent evt)
    {
      if (evt.Type == "AXIA_COMM_NOTIFY")
        OnCommutatorNotify(evt);

      return null;
    }

    /// <summary>
    /// Equal parameters return early, so saving with an unchanged folder and prefix writes no extra
    /// initial snapshot. Otherwise the new parameters are applied and a snapshot of all outputs is
    /// written.
    /// </summary>
    private void OnSetLogWrite(CsvLogWriter.ParamsStruct par)
    {
      lock (CommutatorState)
      {
        if (LogWriter.Params.Equals(par))
          return;

        this.LogWriter.Params = par;
        this.LogWriteEnabled = LogWriter.Enabled;

        TyWriteInitialStateToLog();
      }
    }
    /// <summary>
    /// при установке файла журнала, сразу записываем в него состояния всех нолей - обязательно.
    /// Надо!!!
    /// </summary>
    private void TyWriteInitialStateToLog()
    {
      lock (CommutatorState)
      {
        // No snapshot is written until the held state is complete.
        if (!CommutatorState.FullState)
          return;

        if (LogWriteEnabled)
        {
          // Diffing an empty state against the held one makes every output show up as a
          // difference, which gives one EvtInitialState record per output.
          CommutatorStateType new_state = new CommutatorStateType();

          CommStateDiffType diff = new_state.FindDifference(CommutatorState);
          foreach (Diff<string, OutState> out_diff in diff.OutDiffs)
            LogWriter.WriteToLog(new OutStateRecord(out_diff, EvtTypeEnum.EvtInitialState));
        }
      }
    }
    private void OnSetAlarmInd(string new_id)
    {
      lock (CommutatorState)
      {
        AlarmInicatorId = new_id;
        if (!string.IsNullOrEmpty(AlarmInicatorId))
          SwitchInd(AlarmInicatorId, CommutatorState.IsTotalAbnormal || CommutatorState.TotalReserve);
      }
    }
    private void OnCommutatorNotify(IEvent evt)
    {
      // A notification without "active", or with 0, is ignored.
      int active = Convert.ToInt32(evt.GetValue("active") ?? 0);
      if (active == 0)
        return;
      CommutatorStateType new_state = new CommutatorStateType();
      new_state.FillFromEvent(evt);

      AssignNewState(new_state);
    }
    /// <summary>
    /// Returns early, before taking the lock, when both the incoming and held states report
    /// DeltaState. Inside the lock, the totals are captured, the changes handled and applied, and
    /// then the totals compared. Example: abnormal false and reserve false before, reserve true
    /// after, gives total_error false→true, so SwitchInd(true) fires, while the abnormal total is
    /// unchanged and no total mail is sent.
    /// </summary>
    private void AssignNewState(CommutatorStateType new_state)
    {
      if (new_state.DeltaState && CommutatorState.DeltaState)
        return;

      lock (CommutatorState)
      {
        bool total_abnormal = CommutatorState.IsTotalAbnormal;
        bool total_reserve = CommutatorState.TotalReserve;
        bool total_error = total_abnormal || total_reserve;

        CommStateDiffType dif = CommutatorState.FindDifference(new_state);
        // With no changed outputs, the indicator and total mail are left as they are.
        if (dif.OutDiffs.Count == 0)
          return;

        // Per-output handlers run before ApplyDiff, while the held state still has the old values.
        ProcessDiff(dif);

        CommutatorState.ApplyDiff(dif);
        // The totals read below are taken after this call.
        CommutatorState.SetCalculatedStates();
        dif = null;

        bool new_total_abnormal = CommutatorState.IsTotalAbnormal;

        bool new_total_reserve = CommutatorState.TotalReserve;
        bool new_total_error = new_total_abnormal || new_total_reserve;

        if (total_error != new_total_error)
          SwitchInd(AlarmInicatorId, new_total_error);

        // Uses the string overload: a non-empty TotalAbnormal gives the failure subject, and an
        // empty one gives the OK subject.
        if (total_abnormal != CommutatorState.IsTotalAbnormal)
          TrySendMail(EvtStringId.Abnormal, CommutatorState.TotalAbnormal);
      }
    }
    private void ProcessDiff(CommStateDiffType diff)
    {
      foreach (Diff<string, OutState> out_diff in diff.OutDiffs)
      {
        OnOutStateChanged(out_diff);
      }
    }

    /// <summary>
    /// Fires SWITCH_IND to DU_MAN with ON set to 1 or 0. Nothing is sent while no indicator id is
    /// configured.
    /// </summary>
    private void SwitchInd(string ind_name, bool ind_state)
    {
      if (string.IsNullOrEmpty(AlarmInicatorId))
        return;

      IEvent show_evt = EventManager.CreateDigiEvent();
      show_evt.Type = "SWITCH_IND";
      show_evt.Receiver = "DU_MAN";

      show_evt.SetValue("ON", ind_state ? 1 : 0);
      show_evt.SetValue("STR_ID", ind_name);
      show_evt.Sender = PluginSite.UniqueId;
      EventManager.FireEvent(show_evt);
    }
    /// <summary>
    /// When an output has no previous or no new state, it is logged as EvtSetup and not mailed.
    /// Otherwise three fields are compared independently, so one output can produce up to three
    /// records and mails, in the order switch, reserve, abnormal.
    /// </summary>
    private void OnOutStateChanged(Diff<string, OutState> diff)
    {
      if (diff.New == null || diff.Previous == null)//записываем в лог первоначальные состояния
      {
        if (this.LogWriteEnabled)
          LogWriter.WriteToLog(new OutStateRecord(diff, EvtTypeEnum.EvtSetup));
        return;
      }

      if (diff.New.Info.SrcRtpn != diff.Previous.Info.SrcRtpn)
        OnOutCommutation(diff);
      if (diff.New.Info.Reserve != diff.Previous.Info.Reserve)
        OnOutReserve(diff);
      if (diff.New.Info.Abnormal != diff.Previous.Info.Abnormal)
        OnOutAbnormal(diff);
    }
    private void OnOutCommutation(Diff<string, OutState> diff)
    {
      if (this.LogWriteEnabled)
        LogWriter.WriteToLog(new OutStateRecord(diff, EvtTypeEnum.EvtSwitch));

      TrySendMail(EvtStringId.Switch, diff);
    }
    private void OnOutReserve(Diff<string, OutState> diff)
    {
      if (this.LogWriteEnabled)
        LogWriter.WriteToLog(new OutStateRecord(diff, EvtTypeEnum.EvtReserve));

      TrySendMail(EvtStringId.Reserv, diff);
    }
    private void OnOutAbnormal(Diff<string, OutState> diff)
    {
      if (this.LogWriteEnabled)
        LogWriter.WriteToLog(new OutStateRecord(diff, EvtTypeEnum.EvtAbnormal));

      TrySendMail(EvtStringId.Abnormal, diff);
    }

    /// <summary>
    /// Mail requires the event to be enabled and a non-empty address.
    /// </summary>
    private bool CanSendMail(string evt)
    {
      if (!EmailEvents.Contains(evt))
        return false;

      if (string.IsNullOrEmpty(EmailAddress))
        return false;

      return true;
    }
    /// <summary>
    /// The second argument is used both to pick the subject and as the whole message body.
    /// </summary>
    private void TrySendMail(string evt, string total_abnormal)
    {
      if (!CanSendMail(evt))
        return;

      string subj = "";
      if (!string.IsNullOrEmpty(total_abnormal))
        subj = TextTranslator.RET("Авария на коммутаторе", "Commutator failure");
      else
        subj = TextTranslator.RET("Коммутатор в нормальном состоянии", "Commutator is OK");

      SendMail(subj, total_abnormal);
    }
    /// <summary>
    /// Each field line shows the new value, and " &lt;&lt;&lt; previous" is appended only when it
    /// changed. For example, Reserve going false→true gives "\nReserve = True &lt;&lt;&lt; False".
    /// Both New and Previous must be non-null, which OnOutStateChanged ensures before calling here.
    /// </summary>
    private string GetOutDiffString(Diff<string, OutState> diff)
    {
      string body = "";
      body += "\nReserve = " + diff.New.Info.Reserve.ToString();
      if (diff.New.Info.Reserve != diff.Previous.Info.Reserve) body += " <<< " + diff.Previous.Info.Reserve.ToString();
      body += "\nSrcId = " + diff.New.Info.SrcName;
      if (diff.New.Info.SrcName != diff.Previous.Info.SrcName) body += " <<< " + diff.Previous.Info.SrcName;
      body += "\nSrcName = " + diff.New.Info.SrcUserName;
      if (diff.New.Info.SrcUserName != diff.Previous.Info.SrcUserName) body += " <<< " + diff.Previous.Info.SrcUserName;
      body += "\nSrcRtpn = " + diff.New.Info.SrcRtpn.ToString();
      if (diff.New.Info.SrcRtpn != diff.Previous.Info.SrcRtpn) body += " <<< " + diff.Previous.Info.SrcRtpn.ToString();
      
      body += "\nAbnormal = " + diff.New.Info.Abnormal;
      if (diff.New.Info.Abnormal != diff.Previous.Info.Abnormal) body += " <<< " + diff.Previous.Info.Abnormal;
      body += "\nName = " + diff.New.Info.Name;
      if (diff.New.Info.Name != diff.Previous.Info.Name) body += " <<< " + diff.Previous.Info.Name;
      body += "\nNodeIp = " + diff.New.Info.NodeIp;
      if (diff.New.Info.NodeIp != diff.Previous.Info.NodeIp) body += " <<< " + diff.Previous.Info.NodeIp;
      body += "\nNodeOut = " + diff.New.Info.NodeOut.ToString();
      if (diff.New.Info.NodeOut != diff.Previous.Info.NodeOut) body += " <<< " + diff.Previous.Info.NodeOut.ToString();

      return body;
    }

    private void TrySendMail(string evt, Diff<string, OutState> diff)
    {
      if (!CanSendMail(evt))
        return;

      // Id is shown with Name in parentheses when the two differ, for example Id "5" and Name "A"
      // give "5(A)". The source uses SrcName and SrcUserName the same way.
      string out_id = diff.New.Info.Id;
      if (out_id != diff.New.Info.Name)
        out_id = out_id + "(" + diff.New.Info.Name + ")";

      string subj = "";

      string reserv_string = TextTranslator.RET("резерв", "reserve");
      string prog_string = TextTranslator.RET("программа", "program");

      string src = "";

      switch (evt)
      {
        case EvtStringId.Switch:
          src = diff.New.Info.SrcName;
          if (src != diff.New.Info.SrcUserName)
            src = src + "(" + diff.New.Info.SrcUserName + ")";

          subj = string.Format(TextTranslator.RET("Выход {0} - вход {1}", "Output {0} - input {1}"), out_id, src);
          break;
        case EvtStringId.Reserv:
          src = diff.New.Info.Reserve ? reserv_string : prog_string;
          subj = string.Format(TextTranslator.RET("Выход {0} - {1}", "Output {0} - {1}"), out_id, src);
          break;
        case EvtStringId.Abnormal:
          if (diff.New.Info.IsAbnormal)
            subj = string.Format(TextTranslator.RET("На выходе {0} авария", "Output {0} is abnormal"), out_id);
          else
            subj = string.Format(TextTranslator.RET("На выходе {0} все нормально", "Output {0} is ok"), out_id);
          src = TextTranslator.RET("Состояние аварии", "Abnormal state");
          break;
      }

      // The body repeats the subject, then lists the technical fields from GetOutDiffString.
      string body = subj + "\n\nTechnical data\n" + GetOutDiffString(diff);

      SendMail(subj, body);
    }

    private void SendMail(string subject, string body)
    {
      // Prefixes the local time as day.month.year hours:minutes:seconds.tenths followed by a line
      // break.
      body = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.f\r\n") + body;
      // The mail is only queued. Delivery goes through the shared sender, whose host, port and SSL
      // settings come from the Smtp settings.
      SolrovanEnvironment.EmailSenderImpl.Queue(EmailAddress, subject, body, null);
    }
    ////============================================GUI========================================
    private void LogFolderBrowse_Click(object sender, EventArgs e)
    {
      // The dialog opens at the folder currently typed in the box.
      FolderBrowserDialog fbd = new FolderBrowserDialog();
      fbd.SelectedPath = LogFolderPath.Text.Trim();
      if (DialogResult.OK == fbd.ShowDialog())
        LogFolderPath.Text = fbd.SelectedPath;
    }
    /// <summary>
    /// Edit mode ends only when validation passes.
    /// </summary>
    private void SaveSettings_Click(object sender, EventArgs e)
    {
      if (EndEdit())
        DisableEdit();
    }
    private void EditSettings_Click(object sender, EventArgs e)
    {
      // Whether LogPage is enabled serves as the edit-mode flag. Cancelling reloads the controls
      // from the stored data, discarding whatever was typed.
      if (LogPage.Enabled)
        CancelEdit();
      else
        BeginEdit();
    }

    private void CancelEdit()
    {
      DisableEdit();
      DataToControl();
    }

    private void EnableEdit()
    {
      this.LogPage.Enabled = true;
      this.ErrorIndPage.Enabled = true;
      this.EmailPage.Enabled = true;
      this.SmtpPage.Enabled = true;
      this.SaveSettings.Visible = true;
      this.SaveSettings.Enabled = true;

      EditSettings.Text = TextTranslator.RET("Отменить изменения", "Cancel edit");
    }
    private void DisableEdit()
    {
      this.LogPage.Enabled = false;
      this.ErrorIndPage.Enabled = false;
      this.EmailPage.Enabled = false;
      this.SaveSettings.Visible = false;
      this.SaveSettings.Enabled = false;

      this.SmtpPage.Enabled = false;

      EditSettings.Text = TextTranslator.RET("Изменить настройки", "Edit settings");
    }
    private void BeginEdit()
    {
      EnableEdit();
    }
    /// <summary>
    /// The selected tab is checked first, so an error there keeps the user on it. Then all tabs are
    /// checked. Only the log page can fail among the shown validators, so switching to LogPage
    /// shows the failing page.
    /// </summary>
    private bool EndEdit()
    {
      if (!Validate(Tabber.SelectedTab))
        return false;

      foreach (TabPage i in Tabber.TabPages)
        if (!Validate(i))
        {
          Tabber.SelectedTab = LogPage;
          return false;
        }

      // Applies the edits, then refills the controls so they show the stored values, such as
      // trimmed text.
      ApplyEdit();
      DataToControl();
      return true;
    }
    private void KRA_Control_Load(object sender, EventArgs e)
    {
      TextTranslator.TranslateGui(this);

      // Fills the controls on Load, once the control has been created.
      DataToControl();
    }
    void DataToControl()
    {
      this.LogFolderPath.Text = LogWriter.Params.FolderPath;
      this.LogFileNamePrefix.Text = LogWriter.Params.NamePrefix;
      this.ErrorIndicatorList.Text = AlarmInicatorId;
      this.EmailEdit.Text = EmailAddress;
      this.SmtpServer.Text = SolrovanEnvironment.EmailSenderImpl.Host;
      this.SmtpPort.Text = SolrovanEnvironment.EmailSenderImpl.Port.ToString();
      this.EnableSSL.Checked = SolrovanEnvironment.EmailSenderImpl.EnableSsl;

      // Item i is checked exactly when its Id is in EmailEvents. The index matches the order in
      // which the constructor added the items.
      List<int> checks = new List<int>();
      foreach (EventItem itm in this.EmailEventList.Items)
      {
        if (EmailEvents.Contains(itm.Id))
          checks.Add(1);
        else
          checks.Add(0);
      }

      for (int i = 0; i < checks.Count(); i++)
        EmailEventList.SetItemChecked(i, checks[i] > 0);
    }
    void ApplyEdit()
    {
      // Log parameters go through OnSetLogWrite, so unchanged parameters cause no new snapshot.
      // The indicator is switched only when its id changed. Then mail and SMTP values are set, and
      // SaveProfile persists everything.
      var par = new CsvLogWriter.ParamsStruct(this.LogFolderPath.Text.Trim());
      par.NamePrefix = this.LogFileNamePrefix.Text.Trim();
      OnSetLogWrite(par);

      string old_ai = AlarmInicatorId;
      string new_ai = this.ErrorIndicatorList.Text.Trim();
      if (old_ai != new_ai)
        OnSetAlarmInd(new_ai);

      this.EmailAddress = this.EmailEdit.Text.Trim();

      List<string> evs_list = new List<string>();
      foreach (var itm in this.EmailEventList.CheckedItems)
      {
        var evnt_itm = itm as EventItem;
        evs_list.Add(evnt_itm.Id);
      }
      this.EmailEvents = evs_list;

      ushort smtp_port = 0;
      // When TryParse fails, for example on "" or "70000", the port becomes 0.
      UInt16.TryParse(SmtpPort.Text, out smtp_port);
      SolrovanEnvironment.EmailSenderImpl.Host = SmtpServer.Text.Trim();
      SolrovanEnvironment.EmailSenderImpl.Port = smtp_port;
      SolrovanEnvironment.EmailSenderImpl.EnableSsl = EnableSSL.Checked;

      SaveProfile();
    }
    /// <summary>
    /// An empty path passes and an existing directory passes. Anything else shows an error and
    /// fails, including a path whose check throws.
    /// </summary>
    bool ValidatelogPage(TabPage page)
    {
      string fpath = LogFolderPath.Text.Trim();
      if (string.IsNullOrEmpty(fpath))
        return true;
      try
      {
        DirectoryInfo di = new DirectoryInfo(fpath);
        if (di.Exists)
          return true;

        MessageBox.Show("Каталог не найден:" + fpath, "Ошибка проверки каталога", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        MessageBox.Show("Не удается получить доступ к указанному каталогу " + fpath + "\nОшибка:" + ex.ToString(), "Ошибка проверки каталога", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return false;
    }
    bool ValidateErrorIndPage(TabPage page)
    {
      return true;
    }
    bool ValidateMailPage(TabPage page)
    {
      return true;
    }
    bool ValidateSmtpPage(TabPage page)
    {
      return true;
    }
    /// <summary>
    /// An unrecognised page is logged but treated as valid.
    /// </summary>
    bool Validate(TabPage what)
    {
      if (what == LogPage) return ValidatelogPage(what);
      if (what == ErrorIndPage) return ValidateErrorIndPage(what);
      if (what == EmailPage) return ValidateMailPage(what);
      if (what == SmtpPage) return ValidateSmtpPage(what);
      DigiException.AssertAndLog("Unknown tab page:" + what, null);
      return true;
    }
    /// <summary>
    /// Checked only while the page is enabled, that is in edit mode. Setting Cancel keeps the user
    /// on a page that fails validation.
    /// </summary>
    private void Tabber_Deselecting(object sender, TabControlCancelEventArgs e)
    {
      if (!e.TabPage.Enabled)
        return;

      e.Cancel = !Validate(e.TabPage);
    }

    /// <summary>
    /// Uses a new SmtpClient and sends synchronously on the UI thread, independent of the queued
    /// sender.
    /// </summary>
    private void SendTextEmail_Click_1(object sender, EventArgs e)
    {
      string smtp_srv = SmtpServer.Text.Trim();
      ushort smtp_port = 0;
      UInt16.TryParse(SmtpPort.Text, out smtp_port);
      bool smtp_enssl = EnableSSL.Checked;

      // Port 0 covers both an empty box and unparsable text.
      if (string.IsNullOrEmpty(smtp_srv) || smtp_port == 0)
      {
        MessageBox.Show(TextTranslator.RET("Укажите параметры сервера", "Set server parameters first."));
        return;
      }

      string email_to = TestMailAddress.Text.Trim();

      // The test takes the fields as they stand; Save keeps them for SendMail.
      SmtpClient smtp = new SmtpClient(smtp_srv, smtp_port);
      smtp.EnableSsl = smtp_enssl;
      try
      {
        smtp.Send("noreply@mailer.example", email_to, "Test mail", "This is a test mail to test server:" + smtp_srv + ", port:" + smtp_port.ToString());
      }
      catch (Exception ex)
      {
        MessageBox.Show(TextTranslator.RET("Не удалось послать почту", "Can't send mail.") + "\n" + ex.ToString(), TextTranslator.RET("Проверка почты", "E-mail address test"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      MessageBox.Show(TextTranslator.RET("Письмо успешно отправлено", "Mail was sent successfully."), TextTranslator.RET("Проверка почты", "E-mail address test"), MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Reached through DestroyWindow, and releases the designer components before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the four tab pages and hooks the Deselecting, Click and Load handlers. SaveSettings
    /// starts hidden and disabled, matching DisableEdit.
    /// </summary>
    private void InitializeComponent()
    {
      this.Tabber = new TabControl();
      this.LogPage = new TabPage();
      this.LogFolderBrowse = new Button();
      this.LogFileNamePrefix = new TextBox();
      this.LogFolderPath = new TextBox();
      this.label9 = new Label();
      this.label1 = new Label();
      this.ErrorIndPage = new TabPage();
      this.ErrorIndicatorList = new ComboBox();
      this.label2 = new Label();
      this.EmailPage = new TabPage();
      this.EmailEventList = new CheckedListBox();
      this.EmailEdit = new TextBox();
      this.label4 = new Label();
      this.SmtpPage = new TabPage();
      this.groupBox1 = new GroupBox();
      this.label7 = new Label();
      this.EnableSSL = new CheckBox();
      this.SmtpServer = new TextBox();
      this.SmtpPort = new TextBox();
      this.label8 = new Label();
      this.groupBox2 = new GroupBox();
      this.label3 = new Label();
      this.SendTextEmail = new Button();
      this.TestMailAddress = new TextBox();
      this.EditSettings = new Button();
      this.SaveSettings = new Button();
      this.Tabber.SuspendLayout();
      this.LogPage.SuspendLayout();
      this.ErrorIndPage.SuspendLayout();
      this.EmailPage.SuspendLayout();
      this.SmtpPage.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // Tabber
      // 
      this.Tabber.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.Tabber.Controls.Add(this.LogPage);
      this.Tabber.Controls.Add(this.ErrorIndPage);
      this.Tabber.Controls.Add(this.EmailPage);
      this.Tabber.Controls.Add(this.SmtpPage);
      this.Tabber.Location = new Point(0, 3);
      this.Tabber.Name = "Tabber";
      this.Tabber.SelectedIndex = 0;
      this.Tabber.Size = new Size(430, 285);
      this.Tabber.TabIndex = 0;
      this.Tabber.Deselecting += new TabControlCancelEventHandler(this.Tabber_Deselecting);
      // 
      // LogPage
      // 
      this.LogPage.Controls.Add(this.LogFolderBrowse);
      this.LogPage.Controls.Add(this.LogFileNamePrefix);
      this.LogPage.Controls.Add(this.LogFolderPath);
      this.LogPage.Controls.Add(this.label9);
      this.LogPage.Controls.Add(this.label1);
      this.LogPage.Location = new Point(4, 22);
      this.LogPage.Name = "LogPage";
      this.LogPage.Padding = new Padding(3);
      this.LogPage.Size = new Size(422, 259);
      this.LogPage.TabIndex = 0;
      this.LogPage.Text = "Запись логов-=-Logs";
      this.LogPage.UseVisualStyleBackColor = true;
      // 
      // LogFolderBrowse
      // 
      this.LogFolderBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.LogFolderBrowse.Location = new Point(385, 9);
      this.LogFolderBrowse.Name = "LogFolderBrowse";
      this.LogFolderBrowse.Size = new Size(31, 20);
      this.LogFolderBrowse.TabIndex = 2;
      this.LogFolderBrowse.Text = "...";
      this.LogFolderBrowse.UseVisualStyleBackColor = true;
      this.LogFolderBrowse.Click += new EventHandler(this.LogFolderBrowse_Click);
      // 
      // LogFileNamePrefix
      // 
      this.LogFileNamePrefix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.LogFileNamePrefix.Location = new Point(113, 36);
      this.LogFileNamePrefix.Name = "LogFileNamePrefix";
      this.LogFileNamePrefix.Size = new Size(266, 20);
      this.LogFileNamePrefix.TabIndex = 1;
      // 
      // LogFolderPath
      // 
      this.LogFolderPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.LogFolderPath.Location = new Point(113, 10);
      this.LogFolderPath.Name = "LogFolderPath";
      this.LogFolderPath.Size = new Size(266, 20);
      this.LogFolderPath.TabIndex = 1;
      // 
      // label9
      // 
      this.label9.Location = new Point(3, 39);
      this.label9.Name = "label9";
      this.label9.Size = new Size(104, 16);
      this.label9.TabIndex = 0;
      this.label9.Text = "Префикс-=-Prefix";
      // 
      // label1
      // 
      this.label1.Location = new Point(3, 14);
      this.label1.Name = "label1";
      this.label1.Size = new Size(104, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "Каталог-=-Folder";
      // 
      // ErrorIndPage
      // 
      this.ErrorIndPage.Controls.Add(this.ErrorIndicatorList);
      this.ErrorIndPage.Controls.Add(this.label2);
      this.ErrorIndPage.Location = new Point(4, 22);
      this.ErrorIndPage.Name = "ErrorIndPage";
      this.ErrorIndPage.Padding = new Padding(3);
      this.ErrorIndPage.Size = new Size(422, 259);
      this.ErrorIndPage.TabIndex = 1;
      this.ErrorIndPage.Text = "Индикация ошибки-=-Error indicator";
      this.ErrorIndPage.UseVisualStyleBackColor = true;
      // 
      // ErrorIndicatorList
      // 
      this.ErrorIndicatorList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.ErrorIndicatorList.FormattingEnabled = true;
      this.ErrorIndicatorList.Location = new Point(164, 6);
      this.ErrorIndicatorList.Name = "ErrorIndicatorList";
      this.ErrorIndicatorList.Size = new Size(252, 21);
      this.ErrorIndicatorList.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.Location = new Point(6, 9);
      this.label2.Name = "label2";
      this.label2.Size = new Size(152, 16);
      this.label2.TabIndex = 0;
      this.label2.Text = "Индикатор ошибки-=-Error indicator";
      // 
      // EmailPage
      // 
      this.EmailPage.Controls.Add(this.EmailEventList);
      this.EmailPage.Controls.Add(this.EmailEdit);
      this.EmailPage.Controls.Add(this.label4);
      this.EmailPage.Location = new Point(4, 22);
      this.EmailPage.Name = "EmailPage";
      this.EmailPage.Padding = new Padding(3);
      this.EmailPage.Size = new Size(422, 259);
      this.EmailPage.TabIndex = 2;
      this.EmailPage.Text = "Посылка почты-=-E-mail sending";
      this.EmailPage.UseVisualStyleBackColor = true;
      // 
      // EmailEventList
      // 
      this.EmailEventList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.EmailEventList.FormattingEnabled = true;
      this.EmailEventList.Location = new Point(12, 33);
      this.EmailEventList.MultiColumn = true;
      this.EmailEventList.Name = "EmailEventList";
      this.EmailEventList.Size = new Size(404, 79);
      this.EmailEventList.TabIndex = 9;
      // 
      // EmailEdit
      // 
      this.EmailEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.EmailEdit.Location = new Point(147, 7);
      this.EmailEdit.Name = "EmailEdit";
      this.EmailEdit.Size = new Size(269, 20);
      this.EmailEdit.TabIndex = 3;
      // 
      // label4
      // 
      this.label4.Location = new Point(9, 10);
      this.label4.Name = "label4";
      this.label4.Size = new Size(130, 19);
      this.label4.TabIndex = 2;
      this.label4.Text = "Почтовый адрес-=-e-mail";
      // 
      // SmtpPage
      // 
      this.SmtpPage.Controls.Add(this.groupBox1);
      this.SmtpPage.Controls.Add(this.groupBox2);
      this.SmtpPage.Location = new Point(4, 22);
      this.SmtpPage.Name = "SmtpPage";
      this.SmtpPage.Padding = new Padding(3);
      this.SmtpPage.Size = new Size(422, 259);
      this.SmtpPage.TabIndex = 3;
      this.SmtpPage.Text = "SMTP";
      this.SmtpPage.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this.EnableSSL);
      this.groupBox1.Controls.Add(this.SmtpServer);
      this.groupBox1.Controls.Add(this.SmtpPort);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Location = new Point(6, 6);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(410, 92);
      this.groupBox1.TabIndex = 11;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "SMTP сервер-=-SMTP server";
      // 
      // label7
      // 
      this.label7.Location = new Point(6, 22);
      this.label7.Name = "label7";
      this.label7.Size = new Size(114, 13);
      this.label7.TabIndex = 5;
      this.label7.Text = "Хост-=-Host";
      // 
      // EnableSSL
      // 
      this.EnableSSL.AutoSize = true;
      this.EnableSSL.Location = new Point(214, 47);
      this.EnableSSL.Name = "EnableSSL";
      this.EnableSSL.Size = new Size(190, 17);
      this.EnableSSL.TabIndex = 9;
      this.EnableSSL.Text = "Использовать SSL-=-Enable SSL";
      this.EnableSSL.UseVisualStyleBackColor = true;
      // 
      // SmtpServer
      // 
      this.SmtpServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.SmtpServer.Location = new Point(126, 19);
      this.SmtpServer.Name = "SmtpServer";
      this.SmtpServer.Size = new Size(278, 20);
      this.SmtpServer.TabIndex = 6;
      // 
      // SmtpPort
      // 
      this.SmtpPort.Location = new Point(126, 45);
      this.SmtpPort.Name = "SmtpPort";
      this.SmtpPort.Size = new Size(70, 20);
      this.SmtpPort.TabIndex = 8;
      // 
      // label8
      // 
      this.label8.Location = new Point(6, 50);
      this.label8.Name = "label8";
      this.label8.Size = new Size(114, 13);
      this.label8.TabIndex = 7;
      this.label8.Text = "Порт-=-Port";
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.SendTextEmail);
      this.groupBox2.Controls.Add(this.TestMailAddress);
      this.groupBox2.Location = new Point(6, 104);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new Size(410, 84);
      this.groupBox2.TabIndex = 12;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Проверка-=-Test";
      // 
      // label3
      // 
      this.label3.Location = new Point(6, 25);
      this.label3.Name = "label3";
      this.label3.Size = new Size(114, 13);
      this.label3.TabIndex = 5;
      this.label3.Text = "E-mail";
      // 
      // SendTextEmail
      // 
      this.SendTextEmail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.SendTextEmail.Location = new Point(9, 56);
      this.SendTextEmail.Name = "SendTextEmail";
      this.SendTextEmail.Size = new Size(198, 22);
      this.SendTextEmail.TabIndex = 10;
      this.SendTextEmail.Text = "Послать тестовое письмо-=-Send test test mail";
      this.SendTextEmail.UseVisualStyleBackColor = true;
      this.SendTextEmail.Click += new EventHandler(this.SendTextEmail_Click_1);
      // 
      // TestMailAddress
      // 
      this.TestMailAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.TestMailAddress.Location = new Point(126, 22);
      this.TestMailAddress.Name = "TestMailAddress";
      this.TestMailAddress.Size = new Size(278, 20);
      this.TestMailAddress.TabIndex = 6;
      // 
      // EditSettings
      // 
      this.EditSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.EditSettings.Location = new Point(301, 290);
      this.EditSettings.Name = "EditSettings";
      this.EditSettings.Size = new Size(125, 23);
      this.EditSettings.TabIndex = 1;
      this.EditSettings.Text = "Изменить-=-Edit";
      this.EditSettings.UseVisualStyleBackColor = true;
      this.EditSettings.Click += new EventHandler(this.EditSettings_Click);
      // 
      // SaveSettings
      // 
      this.SaveSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.SaveSettings.Enabled = false;
      this.SaveSettings.Location = new Point(153, 290);
      this.SaveSettings.Name = "SaveSettings";
      this.SaveSettings.Size = new Size(142, 22);
      this.SaveSettings.TabIndex = 2;
      this.SaveSettings.Text = "Сохранить-=-Save";
      this.SaveSettings.UseVisualStyleBackColor = true;
      this.SaveSettings.Visible = false;
      this.SaveSettings.Click += new EventHandler(this.SaveSettings_Click);
      // 
      // KRA_Control
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.SaveSettings);
      this.Controls.Add(this.EditSettings);
      this.Controls.Add(this.Tabber);
      this.Name = "KRA_Control";
      this.Size = new Size(432, 322);
      this.Load += new EventHandler(this.KRA_Control_Load);
      this.Tabber.ResumeLayout(false);
      this.LogPage.ResumeLayout(false);
      this.LogPage.PerformLayout();
      this.ErrorIndPage.ResumeLayout(false);
      this.EmailPage.ResumeLayout(false);
      this.EmailPage.PerformLayout();
      this.SmtpPage.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
