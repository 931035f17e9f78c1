/*
 * Shared helpers for control decorators. Static converters map a flag or a ToolStripItem's
 * visibility to DevExpress dock or bar-item visibility. Tooltip helpers fill a bar item's hint or
 * super tooltip, and GetTranslation looks up text through LocalizationManager using
 * TranslationRoot. The CustomTranslate, LoadOptions, SaveOptions and SetControlStates hooks are
 * empty here for subclasses to override.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Decorators
{
  public class BaseControlDecorator
  {
    public ITranslationRoot TranslationRoot { get; set; }

    public static DockVisibility ToDockVisibility(bool value)
    {
      if (value)
      {
        return DockVisibility.Visible;
      }
      
      return DockVisibility.Hidden;
    }

    public static BarItemVisibility ToVisibility(ToolStripItem value)
    {
      // Uses GetIsVisibleInternal on the item, then maps the result exactly as the bool overload
      // does.
      return ToVisibility(value.GetIsVisibleInternal());
    }

    public static BarItemVisibility ToVisibility(bool value)
    {
      if (value)
      {
        return BarItemVisibility.Always;
      }

      return BarItemVisibility.Never;
    }

    public virtual void CustomTranslate()
    {
    }

    public virtual void LoadOptions()
    {
    }

    public virtual void SaveOptions()
    {
    }

    public virtual void SetControlStates()
    {
    }

    protected static void CreateSuperToolTip(BarItem barCheckItem, string description)
    {
      // The super tooltip is built from the item's caption and large glyph, so these should be set
      // before this call.
      barCheckItem.SuperTip = GuiHelper.CreateSuperToolTip(barCheckItem.Caption, description, barCheckItem.LargeGlyph);
    }

    protected static void SetToolTip(BarItem item, string message)
    {
      item.Hint = message;
    }

    /// <summary>
    /// Passes TranslationRoot as it stands, including null, to LocalizationManager.Translate along
    /// with the control name.
    /// </summary>
    protected string GetTranslation(string controlName)
    {
      return LocalizationManager.Translate(TranslationRoot, controlName);
    }
  }
}
