/*
 * Queues and runs online backups of connection lists and reports how far backup is set up. Backup
 * keeps one pending task per backup data source name and starts a ten-second Windows Forms timer.
 * On each tick the queue is drained and the tasks are passed through ThreadManager.Invoke to
 * RDMOManager.Backup. BackupForce skips the queue, and ForcePendingBackup flushes it at once;
 * Restore relies on that flush. The status properties form a chain in which each one requires the
 * previous: supported, configured, connected, expired.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
  public static class BackupManager
  {
    /// <summary>
    /// One queued backup. Connections is settable so that a later Backup call for the same data
    /// source name can replace what will be sent.
    /// </summary>
    private class Task
    {
      public Task(Connection[] connections, string dataSourceName)
      {
        Connections = connections;
        DataSourceName = dataSourceName;
      }

      public Connection[] Connections { get; set; }
      public string DataSourceName { get; private set; }
    }

    /// <summary>
    /// Descriptors are kept in registration order. Current returns the first one whose
    /// BackupConnectionType matches, so this order decides which one wins.
    /// </summary>
    private static readonly List<BackupDescriptor> descriptors;
    private static readonly List<Task> tasks;
    private static readonly Timer timer;

    /// <summary>
    /// AddDescriptor returns its argument, so the online descriptor is registered and stored in one
    /// step. The timer starts disabled, and only Backup starts it.
    /// </summary>
    static BackupManager()
    {
      descriptors = new List<BackupDescriptor>();
      tasks = new List<Task>();
      timer = new Timer();

      OnlineBackupDescriptor = AddDescriptor(new OnlineBackupDescriptor()) as OnlineBackupDescriptor;
      AddDescriptor(new NoBackupDescriptor());
      AddDescriptor(new FileExportBackupDescriptor());
      AddDescriptor(new HtmlExportBackupDescriptor());

      timer.Enabled = false;
      timer.Tick += timer_Tick;
      // The interval is in milliseconds, so 10000 means ten seconds. Backup calls made within that
      // window for one data source end up as a single upload.
      timer.Interval = 10000;
    }

    public static FileExportBackupDescriptor FileExportBackupDescriptor { get; private set; }

    public static NoBackupDescriptor NoBackupDescriptor { get; private set; }

    public static OnlineBackupDescriptor OnlineBackupDescriptor { get; private set; }

    /// <summary>
    /// Falls back to NoBackupDescriptor when no data source is open or when no registered type
    /// matches its BackupConnectionType.
    /// </summary>
    public static BackupDescriptor Current
    {
      get
      {
        if (DataSourceManager.DataSource == null)
          return NoBackupDescriptor;

        foreach (var bd in descriptors)
        {
          if (DataSourceManager.DataSource.BackupConnectionType == bd.BackupConnectionType)
            return bd;
        }

        return NoBackupDescriptor;
      }
    }

    public static string DestinationName
    {
      get { return IsConfigured ? Current.DestinationName : string.Empty; }
    }

    public static bool IsConfigured
    {
      get { return IsSupported && Current.IsConfigured; }
    }

    public static bool IsConnected
    {
      get { return IsConfigured && RDMOManager.IsLogged; }
    }

    public static bool IsExpired
    {
      get { return IsConnected && RDMOManager.IsExpiredOnlineBackup; }
    }

    public static bool IsSupported
    {
      get { return ConnectionManager.DataSource != null && ConnectionManager.DataSource.SupportOnlineBackup && !OptionManager.DisableOnlineAccountOverride; }
    }

    /// <summary>
    /// Does nothing unless backup is configured and connections is non-empty. For example,
    /// Backup("A", c1) followed by Backup("A", c2) before the tick leaves one task for "A" that
    /// holds c2.
    /// </summary>
    public static void Backup(string onlineBackupDataSourceName, Connection[] connections)
    {
      if (!IsConfigured || ArrayUtils.IsNullOrEmpty(connections))
        return;

      var added = false;
      foreach (var t in tasks)
      {
        if (t.DataSourceName == onlineBackupDataSourceName)
        {
          added = true;
          t.Connections = connections;
          break;
        }
      }

      if (!added)
        tasks.Add(new Task(connections, onlineBackupDataSourceName));

      timer.Start();
    }

    public static void BackupForce(string onlineBackupDataSourceName, Connection[] connections)
    {
      if (!IsConfigured || ArrayUtils.IsNullOrEmpty(connections))
        return;

      var t = new Task(connections, onlineBackupDataSourceName);
      ProcessTask(t);
    }

    /// <summary>
    /// Returns true at once when connected; otherwise returns whatever
    /// ActionManager.ViewBackupSubscription reports.
    /// </summary>
    public static bool EnsureReady()
    {
      if(IsConnected)
        return true;
      return ActionManager.ViewBackupSubscription();
    }

    /// <summary>
    /// The match ignores case because both sides are lowered. A null or empty id returns null, and
    /// so does an id with no match.
    /// </summary>
    public static BackupDescriptor Find(string id)
    {
      if (string.IsNullOrEmpty(id))
        return null;

      foreach (var bd in descriptors)
      {
        if (bd.ID.ToLower() == id.ToLower())
          return bd;
      }

      return null;
    }

    /// <summary>
    /// Runs every queued task on the caller's thread and then empties the queue. A tick that
    /// follows finds nothing to send.
    /// </summary>
    public static void ForcePendingBackup()
    {
      foreach (var t in tasks)
        ProcessTask(t);
      tasks.Clear();
    }

    public static RDMOBackupHistory[] GetHistory()
    {
      if (!IsConfigured)
        return null;

      return RDMOManager.GetBackupHistory(ConnectionManager.DataSource.OnlineBackupDataSourceName);
    }

    /// <summary>
    /// Returns false when backup is not configured, when the subscription has expired (after
    /// showing a message), or when the server returns no list. Queued backups are flushed first, so
    /// pending local changes are sent before the restored list replaces the connections.
    /// </summary>
    public static bool Restore(int historyId)
    {
      if (!IsConfigured)
        return false;

      if (IsExpired)
        return ShowExpiredMessage();

      ForcePendingBackup();

      var l = RDMOManager.Restore(ConnectionManager.DataSource.OnlineBackupDataSourceName, historyId);
      if (l == null)
        return false;

      ConnectionManager.RestoreConnections(l);
      return true;
    }

    /// <summary>
    /// Returns true for the Pro plan, meaning the feature may go ahead. Otherwise it shows the
    /// basic-plan dialog and returns false. Before the main form exists it returns false without
    /// showing anything.
    /// </summary>
    public static bool ShowFeatureNotSupported()
    {
      if (!UIManager.MainFormCreated)
        return false;

      if (RDMOManager.OnlineBackupSubscriptionPlan == RDMOOnlineBackupSubscriptionPlan.Pro)
        return true;

      using (var frm = new FrmRDMOBackupExpiredSubscriptionMessage(MsgResources.ThisFeatureIsNotSupportedByTheBasicPlan))
        frm.ShowDialog(UIManager.OwnerForm);

      return false;
    }

    private static BackupDescriptor AddDescriptor(BackupDescriptor backupDescriptor)
    {
      descriptors.Add(backupDescriptor);
      return backupDescriptor;
    }

    private static void ProcessTask(Task task)
    {
      RDMOManager.Backup(task.DataSourceName, task.Connections);
    }

    private static bool ShowExpiredMessage()
    {
      UIManager.ShowRDMOExpiredSubscriptionMessage(MsgResources.YourOnlineBackupSubscriptionIsExpired);
      return false;
    }

    /// <summary>
    /// Disabling the timer first prevents repeat ticks. The queue is copied and cleared before the
    /// invoke, so Backup calls made afterwards start a fresh queue and a fresh timer run.
    /// </summary>
    private static void timer_Tick(object sender, EventArgs e)
    {
      timer.Enabled = false;

      var localTasks = tasks.ToArray();
      tasks.Clear();

      ThreadManager.Invoke(new MethodInvoker(delegate
      {
        foreach (var t in localTasks)
          ProcessTask(t);
      }));
    }
  }
}
