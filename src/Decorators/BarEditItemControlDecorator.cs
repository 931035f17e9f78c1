/*
 * Base class for decorators that wrap one DevExpress BarEditItem. Initialize stores the item and
 * routes its ShownEditor, HiddenEditor and EditValueChanged events to virtual handlers. Those
 * handlers are empty here, so subclasses react by overriding them. The two image collections are
 * created on first access.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
  public class BarEditItemControlDecorator : BaseControlDecorator
  {
    private ImageCollection largeImageList;
    private ImageCollection smallImageList;

    public BarEditItem BarEditItem { get; protected set; }

    public ImageCollection LargeImageList
    {
      get
      {
        if (largeImageList == null)
        {
          largeImageList = new ImageCollection();
        }

        return largeImageList;
      }
    }

    public ImageCollection SmallImageList
    {
      get
      {
        if (smallImageList == null)
        {
          smallImageList = new ImageCollection();
        }

        return smallImageList;
      }
    }

    public bool Visible
    {
      get
      {
        // Only BarItemVisibility.Always counts as visible; every other setting returns false.
        // Reading this before Initialize throws, because BarEditItem is still null.
        return BarEditItem.Visibility == BarItemVisibility.Always;
      }
    }

    public virtual void AfterTranslate()
    {
    }

    public virtual void Initialize(BarEditItem item)
    {
      BarEditItem = item;
      BarEditItem.ShownEditor += ShownEditor;
      BarEditItem.HiddenEditor += HiddenEditor;
      BarEditItem.EditValueChanged += EditValueChanged;
    }

    protected virtual void EditValueChanged(object sender, EventArgs e)
    {
    }

    protected virtual void HiddenEditor(object sender, ItemClickEventArgs e)
    {
    }

    protected virtual void ShownEditor(object sender, ItemClickEventArgs e)
    {
    }
  }
}
