/*
 * Drives the filter combo on the bar. Edits restart a debounce timer, and when the timer fires the
 * text is pushed to the main form and ApplyFilter runs; UIManager.IsFiltering marks the period in
 * between. The live ComboBoxEdit exists only while the bar editor is shown: ShownEditor takes it
 * from the bar manager and hooks key and text handlers, and HiddenEditor unhooks them and drops
 * the reference. The dropdown is refilled from the saved filter history each time the editor is
 * about to show, and Add keeps that history. Initialize wires both timers, the context menu and
 * the editor buttons, so it must run first.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
  public class FilterControlDecorator : BarEditItemControlDecorator
  {
    private readonly ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
    private readonly FilterMenuManager filterMenuManager = new FilterMenuManager();
    private readonly Timer timerFilter = new Timer();
    private readonly Timer timerSelectAll = new Timer();

    /// <summary>
    /// Set while the Filter setter writes the controls, so EditValueChanged ignores the changes it
    /// causes instead of restarting the timer and re-entering the setter.
    /// </summary>
    private bool beginUpdate;

    /// <summary>
    /// Set by FocusFilter when no selection is wanted; ShownEditor reads it to decide whether to
    /// start timerSelectAll.
    /// </summary>
    private bool disableSelectAll;

    public ComboBoxEdit ComboBoxEdit { get; private set; }

    public string Filter
    {
      get
      {
        // The live editor text is used while the editor is shown; otherwise EditValue is used.
        // Either way, null becomes an empty string.
        if (ComboBoxEdit != null)
        {
          return StringUtils.NullToEmpty(ComboBoxEdit.Text);
        }

        return StringUtils.NullToEmpty(BarEditItem.EditValue as string);
      }
      set
      {
        if (BarEditItem.EditValue as string == value)
        {
          return;
        }

        beginUpdate = true;
        try
        {
          if (ComboBoxEdit != null)
          {
            ComboBoxEdit.Text = value;
          }

          BarEditItem.EditValue = value;
        }
        finally
        {
          beginUpdate = false;
        }
      }
    }

    public bool IsEnabled => this.BarEditItem != null && BarEditItem.Visibility == BarItemVisibility.Always;

    public RepositoryItemComboBox RepositoryItemComboBox
    {
      get
      {
        if (BarEditItem == null)
        {
          return null;
        }

        return BarEditItem.Edit as RepositoryItemComboBox;
      }
    }

    /// <summary>
    /// Moves a filter to the front of the history. Blank or whitespace input is ignored, and so is
    /// everything when FilterMaxItem is below 1. The first existing copy is removed, and the list
    /// is trimmed to twice FilterMaxItem. For example, with FilterMaxItem 5 and 10 entries stored,
    /// a new entry goes to index 0 and the last one is dropped.
    /// </summary>
    public static void Add(string host)
    {
      if (string.IsNullOrEmpty(StringUtils.NullToEmpty(host).Trim()))
      {
        return;
      }
      
      if (OptionManager.Options.FilterMaxItem < 1)
      {
        return;
      }

      OptionManager.Options.Filters.Remove(host);

      OptionManager.Options.Filters.Insert(0, host);

      while (OptionManager.Options.Filters.Count > OptionManager.Options.FilterMaxItem * 2)
      {
        OptionManager.Options.Filters.RemoveAt(OptionManager.Options.Filters.Count - 1);
      }

      OptionManager.SaveOptions(false);
    }

    public void Clear()
    {
      if (ComboBoxEdit != null)
      {
        ComboBoxEdit.Text = null;
      }

      BarEditItem.EditValue = null;

      // Applies the filter immediately rather than waiting for the debounce timer.
      UIManager.FrmMain.ApplyFilter();

      if (OptionManager.Options.CollapseOnClearFilter)
      {
        ActionManager.CollapseAll(UIManager.CurrentTreeView);
      }
    }

    public override void CustomTranslate()
    {
      if (RepositoryItemComboBox == null)
      {
        return;
      }

      RepositoryItemComboBox.NullValuePrompt = UIResources.txtFilterCueBanner;
    }

    public void FocusFilter(bool selectAll)
    {
      if (BarEditItem.Links.Count == 0)
      {
        return;
      }

      // The Focus calls below can raise ShownEditor, which reads this flag. The finally block
      // resets it so that later focusing selects all again.
      disableSelectAll = !selectAll;

      try
      {
        BarEditItem.Links[0].Focus();
        BarEditItem.Links[0].Focus();
      }
      finally
      {
        disableSelectAll = false;
      }
    }

    public override void Initialize(BarEditItem item)
    {
      base.Initialize(item);

      BarEditItem.Glyph = Resources.DashboardSearchSmall;

      timerFilter.Interval = 300;
      timerFilter.Tick += timerFilter_Tick;
      timerSelectAll.Interval = 100;
      timerSelectAll.Tick += timerSelectAll_Tick;

      filterMenuManager.Initialize(contextMenuStrip);
      contextMenuStrip.Opening += ContextMenuStrip_Opening;

      UIManager.ApplyStyle(contextMenuStrip);

      this.BarEditItem.ShowingEditor += cbFilter_ShowingEditor;

      RepositoryItemComboBox.AutoComplete = false;

      RepositoryItemComboBox.Buttons.Clear();
      // The button order matters: SetControlStates and txtFilter_ButtonClick address them by
      // index, with 0 as dropdown, 1 as context menu and 2 as clear.
      RepositoryItemComboBox.Buttons.AddRange(
        new[]
          {
            new EditorButton(ButtonPredefines.Combo),
            new EditorButton(),
            new EditorButton(ButtonPredefines.Close)
          });

      RepositoryItemComboBox.ButtonClick += txtFilter_ButtonClick;

      this.RepositoryItemComboBox.Spin += RepositoryItemComboBoxOnSpin;

    }

    /// <summary>
    /// The argument is ignored; the result is true whenever the item is visible and its editor is
    /// currently shown.
    /// </summary>
    public bool IsFocusedFilter(Control focusedControl)
    {
      if (!IsEnabled)
      {
        return false;
      }

      return ComboBoxEdit != null;
    }

    public override void SetControlStates()
    {
      RepositoryItemComboBox.Buttons[0].Enabled = UIManager.ViewMode == ViewMode.AllConnectionView;
      RepositoryItemComboBox.Buttons[1].Enabled = UIManager.ViewMode == ViewMode.AllConnectionView;

      // Only intervals above 300 ms replace the timer interval. Smaller settings keep the current
      // interval, which starts at 300 from Initialize.
      if (OptionManager.Options.FilterInterval > 300)
      {
        timerFilter.Interval = OptionManager.Options.FilterInterval;
      }

      filterMenuManager.SetControlStates();
    }

    protected override void EditValueChanged(object sender, EventArgs e)
    {
      if (beginUpdate)
      {
        return;
      }

      // Turning the timer off and on restarts the interval, so each change postpones filtering
      // until input pauses.
      timerFilter.Enabled = false;
      timerFilter.Enabled = true;

      UIManager.IsFiltering = true;

      var text = BarEditItem.EditValue as string;

      if (string.IsNullOrEmpty(text))
      {
        text = null;
      }

      // Written back through the Filter setter under its beginUpdate guard. An empty string thus
      // becomes null in both controls without re-entering this handler.
      Filter = text;
    }

    protected override void HiddenEditor(object sender, ItemClickEventArgs e)
    {
      if (UIManager.FrmMain == null)
      {
        return;
      }

      if (ComboBoxEdit != null)
      {
        ComboBoxEdit.KeyDown -= txtFilter_KeyDown;
        ComboBoxEdit.TextChanged -= txtFilter_TextChanged;
      }

      ComboBoxEdit = null;
    }

    protected override void ShownEditor(object sender, ItemClickEventArgs e)
    {
      if (UIManager.FrmMain == null)
      {
        return;
      }

      // If the active editor is not a ComboBoxEdit, the reference stays null and no handlers are
      // attached.
      ComboBoxEdit = this.BarEditItem.Manager.ActiveEditor as ComboBoxEdit;

      if (ComboBoxEdit != null)
      {
        ComboBoxEdit.KeyDown += txtFilter_KeyDown;
        ComboBoxEdit.TextChanged += txtFilter_TextChanged;

        timerSelectAll.Enabled = !disableSelectAll;
      }
    }

    private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      filterMenuManager.SetControlStates();
    }

    private void RepositoryItemComboBoxOnSpin(object sender, SpinEventArgs spinEventArgs)
    {
      spinEventArgs.Handled = true;
    }

    private void cbFilter_ShowingEditor(object sender, ItemCancelEventArgs itemCancelEventArgs)
    {
      
      // Rebuilt on every showing, so entries added through Add since the last showing appear.
      RepositoryItemComboBox.Items.Clear();
      foreach (string filter in OptionManager.Options.Filters)
        RepositoryItemComboBox.Items.Add(filter);
    }

    private void timerFilter_Tick(object sender, EventArgs e)
    {
      if (!UIManager.MainFormCreated)
      {
        // The timer stays enabled here, so the tick repeats until the main form exists.
        return;
      }

      timerFilter.Enabled = false;

      if (UIManager.FrmMain.Filter != Filter)
      {
        UIManager.FrmMain.Filter = Filter;
      }

      UIManager.FrmMain.ApplyFilter();

      UIManager.IsFiltering = false;
    }

    private void timerSelectAll_Tick(object sender, EventArgs e)
    {
      timerSelectAll.Enabled = false;

      if (ComboBoxEdit != null)
      {
        ComboBoxEdit.SelectAll();
      }
    }

    private void txtFilter_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      switch (e.Button.Index)
      {
        case 0:
          ComboBoxEdit.ShowPopup();
          break;
        case 1:
          contextMenuStrip.Show(Control.MousePosition);
          break;
        case 2:
          Clear();
          break;
      }
    }

    private void txtFilter_KeyDown(object sender, KeyEventArgs e)
    {
      if (UIManager.FrmMain.CurrentAllConnectionViewFrame == null)
      {
        return;
      }

      // Only Up and Down are intercepted. Focus moves to the sessions view or the filter prompt's
      // view, pending messages are processed, and the key is then replayed there with SendKeys.
      if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up)
      {
        return;
      }

      if (UIManager.FrmMain.PanelSessionsVisible)
      {
        UIManager.FrmMain.CurrentAllConnectionViewFrame.SelectView();
      }
      else if (UIManager.FrmFilterPromptCreated)
      {
        UIManager.FrmFilterPrompt.View.SelectView();
      }

      Application.DoEvents();

      if (e.KeyCode == Keys.Down)
      {
        SendKeys.Send("{Down}");
      }
      else if (e.KeyCode == Keys.Up)
      {
        SendKeys.Send("{Up}");
      }

      // Marked handled so the combo does not also act on the original key.
      e.Handled = true;
    }

    private void txtFilter_TextChanged(object sender, EventArgs e)
    {
      timerFilter.Enabled = false;
      timerFilter.Enabled = true;

      UIManager.IsFiltering = true;
    }
  }
}
