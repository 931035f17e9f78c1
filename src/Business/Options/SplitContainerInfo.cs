/*
 * Saves and restores a WinForms SplitContainer's collapsed panels and splitter distance. A
 * SplitterDistance of -1 means nothing has been saved, so no distance is applied.
 * CustomSplitContainerInfo handles collapse differently: it parks the splitter at the bottom and
 * fixes it in place. Meanwhile OpenSplitterDistance keeps the distance to return to when the panel
 * reopens.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	public class SplitContainerInfo
	{
		private int splitterDistance = -1;

		public bool Panel1Collapsed { get; set; }

		public bool Panel2Collapsed { get; set; }

		public int SplitterDistance
		{
			get { return this.splitterDistance; }
			set { this.splitterDistance = value; }
		}

		public virtual void LoadToControl(SplitContainer control)
		{
			if (control == null)
			{
				return;
			}

			control.Panel1Collapsed = this.Panel1Collapsed;
			control.Panel2Collapsed = this.Panel2Collapsed;

			// Skips the -1 placeholder so that a layout which was never saved keeps the control's
			// own splitter position.
			if (this.SplitterDistance > -1)
			{
				control.SplitterDistance = this.SplitterDistance;
			}
		}

		public virtual void SaveFromControl(SplitContainer control)
		{
			if (control == null)
			{
				return;
			}

			Panel1Collapsed = control.Panel1Collapsed;
			Panel2Collapsed = control.Panel2Collapsed;
			SplitterDistance = control.SplitterDistance;
		}
	}

	public class CustomSplitContainerInfo : SplitContainerInfo
	{
		/// <summary>
		/// The distance used when the bottom panel is shown. A value of 0 means it has not been set
		/// yet.
		/// </summary>
		public int OpenSplitterDistance { get; set; }

		public void Apply(SplitContainer splitContainer)
		{
			Apply(splitContainer, this.Panel2Collapsed);
		}

		public void Apply(SplitContainer splitContainer, bool collapsed)
		{
			// On first use, the distance is seeded from the control height and the collapsed
			// branch is forced.
			if (this.OpenSplitterDistance == 0)
			{
				OpenSplitterDistance = splitContainer.Height - 200;
				collapsed = true;
			}

			// Collapsing stores the current distance and then moves the splitter to leave only
			// Panel2MinSize. For example, a height of 500 with Panel2MinSize 25 puts the splitter
			// at 475, fixed in place.
			if (collapsed)
			{
				splitContainer.IsSplitterFixed = true;
				this.OpenSplitterDistance = splitContainer.SplitterDistance;
				splitContainer.SplitterDistance = splitContainer.Height - splitContainer.Panel2MinSize;
			}
			else
			{
				// Reopening frees the splitter and restores the distance remembered when it was
				// collapsed.
				splitContainer.IsSplitterFixed = false;
				splitContainer.SplitterDistance = this.OpenSplitterDistance;
			}
		}

		public override void LoadToControl(SplitContainer control)
		{
			if (control == null)
			{
				return;
			}

			// Loading goes through Apply, which uses the stored Panel2Collapsed flag and ignores
			// Panel1Collapsed and the SplitterDistance -1 rule.
			Apply(control);
		}

		public override void SaveFromControl(SplitContainer control)
		{
			if (control == null)
			{
				return;
			}

			// Only the distance is read back. The collapsed flags keep whatever value they had
			// before.
			this.SplitterDistance = control.SplitterDistance;
		}
	}
}
