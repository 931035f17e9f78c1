/*
 * Window that hosts a single connection's embedded view and tracks its title, bookmark, active
 * time, tooltip, optional footer and undocked state. The view is found among the child controls
 * and cached in internalEmbeddedView, so HideView can detach it and ShowView can add it back.
 * Closing runs through FormClosing, which may cancel, and then NotifyClose, which raises the
 * before-disconnect event, tells the view, records active time and closes any form hosted inside
 * the view. Changing the title or bookmark raises TitleChanged and refreshes the window text. The
 * tooltip is built lazily, and its connection details are cached in toolTipBase.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmEmbeddedContainer : FrmBase, IFormConnectionContainer, IForm
	{
		#region Member Variables

		/// <summary>
		/// Win32 class style CS_NOCLOSE; OR-ed into CreateParams to disable Close on the window
		/// menu.
		/// </summary>
		private const int CS_NOCLOSE = 0x200;

		/// <summary>
		/// Shown as a " [B{n}]" suffix in Title when greater than zero, for example title "Server"
		/// with bookmark 3 gives "Server [B3]".
		/// </summary>
		private int bookmark = 0;
		/// <summary>
		/// Consulted by CanClose only when there is no embedded view.
		/// </summary>
		private bool canClose;

		private System.Drawing.Image image = null;

		private string title;
	    /// <summary>
	    /// Cached host, user, domain, console and mode lines of the tooltip; null means they must
	    /// be rebuilt.
	    /// </summary>
	    private string toolTipBase;
		private string toolTipText;

		private System.ComponentModel.IContainer components;
		private Daldevel.RemoteDesktopManager.Frames.FreConnectionFooter freConnectionFooter;
		private FreEmbeddedPinnedToolbar freEmbeddedPinnedToolbar;
		private FreEmbeddedView internalEmbeddedView;

		#endregion

		#region Constructor

		/// <summary>
		/// This constructor leaves ID as Guid.Empty and Connection null.
		/// </summary>
		public FrmEmbeddedContainer()
		{
			this.AutoScaleMode = AutoScaleMode.None;
			this.Icon = UIManager.ApplicationIcon;

			InitializeComponent();
		}

		public FrmEmbeddedContainer(Connection connection, bool isConnected, OpenConnectionMode openConnectionMode, Image image)
		{
			this.AutoScaleMode = AutoScaleMode.None;

			// Each container built with a connection gets a fresh identifier.
			ID = Guid.NewGuid();

			if (image != null)
			{
                this.Icon = ImageUtils.ImageToIcon(image, 16, true);
			}
			else
			{
				this.Icon = UIManager.ApplicationIcon;
			}

			this.image = image;

			InitializeComponent();

			Connection = connection;
			IsConnected = isConnected;
			OpenConnectionMode = openConnectionMode;


			if (connection != null)
			{
				// The group tab is copied once from the connection; later changes to the
				// connection do not update it.
				GroupTab = connection.GroupTab;
			}
		}

		#endregion

		#region Events

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ClassStyle |= CS_NOCLOSE;
				return cp;
			}
		}

		public event EventHandler TitleChanged = null;

		#endregion

		#region Properties

		public int Bookmark
		{
			get { return bookmark; }
			set
			{
				bookmark = value;
				SetText();
				OnTitleChanged();
			}
		}

		public bool CanClose
		{
			get
			{
				if (EmbeddedView != null)
				{
					return EmbeddedView.CanClose;
				}
				return canClose;
			}
			set { canClose = value; }
		}

		public Connection Connection { get; private set; }

		public int ElapsedActiveTime { get; private set; }

		/// <summary>
		/// With no child controls, this returns the cached view, for example after HideView removed
		/// it. Otherwise it returns the first FreEmbeddedView child and caches it, or null if no
		/// child is a view.
		/// </summary>
		public FreEmbeddedView EmbeddedView
		{
			get
			{
				if (this.Controls.Count == 0)
				{
					return this.internalEmbeddedView;
				}
				else
				{
					foreach (Control ctrl in this.Controls)
					{
						FreEmbeddedView embeddedView = ctrl as FreEmbeddedView;

						if (embeddedView != null)
						{
                            this.internalEmbeddedView = embeddedView;
                            return embeddedView;
						}
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Falls back to the undocked container's view when this form no longer hosts one itself.
		/// </summary>
		public FreEmbeddedView EmbeddedViewContext
		{
			get
			{
				if (EmbeddedView != null) return EmbeddedView;
				if (FrmUndockedContainer != null) return FrmUndockedContainer.EmbeddedView;

				return null;
			}
		}


		public FrmUndockedContainer FrmUndockedContainer { get; set; }

		public string GroupTab { get; set; }

		public Guid ID { get; private set; }

		public Image Image
		{
			get
			{
				return image;
			}
			// Assigning null stores null but leaves the current icon unchanged.
			set
			{
				image = value;

				if (value != null)
				{
					this.Icon = ImageUtils.ImageToIcon(value, 16, true);
				}
			}
		}
		public bool IsConnected { get; set; }

		public bool IsUndocked { get { return this.FrmUndockedContainer != null; } }
		public bool IsUndockedFullWorkAreaScreen { get { return this.FrmUndockedContainer != null && this.FrmUndockedContainer.IsFullWorkAreaScreen; } }
		public OpenConnectionMode OpenConnectionMode { get; private set; }

		public string Title
		{
			get
			{
				if (Bookmark > 0)
				{
					return title + string.Format(" [B{0}]", Bookmark);
				}

				return title;
			}
			set
			{
				title = value;
				OnTitleChanged();
				SetText();
			}
		}

		/// <summary>
		/// Built only when the cached text is empty; afterwards the same text is returned until
		/// RefreshToolTip runs, so the active-time line does not advance by itself.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				if (string.IsNullOrEmpty(toolTipText))
				{
					RefreshToolTip();
				}
				return toolTipText;
			}
        }

		public bool VisibleFooter
		{
			get
			{
				if (freConnectionFooter == null)
				    return false;
				return freConnectionFooter.Visible;
			}
			// Each true assignment builds and adds a footer through CreateFreConnectionFooter and
			// loads the connection's details into it. A false assignment only hides an existing
			// footer.
			set
			{
				if (value) 
				{
					CreateFreConnectionFooter();
					freConnectionFooter.LoadConnectionDetails(Connection);
				}
			   
				if (freConnectionFooter != null)
				{
					freConnectionFooter.Visible = value;
					freConnectionFooter.SetControlStates();
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds one unit per call while the application is not minimized; BuildToolTipText formats
		/// the total with FormatTimeSpan.
		/// </summary>
		public void ElapseActiveTime()
		{
			if (UIManager.IsMinimized)
				return;

			ElapsedActiveTime += 1;
		}

		/// <summary>
		/// The view is removed from Controls, but the cached reference remains, so ShowView can add
		/// it back when the form has no other controls.
		/// </summary>
		public void HideView()
		{
			if (this.EmbeddedView == null)
				return;

			this.Controls.Remove(this.EmbeddedView);
		}

		/// <summary>
		/// Order matters: observers hear about the disconnect before the view is notified. The
		/// active time is stored in the view's result before any hosted form is torn down. The
		/// cache is cleared last, so EmbeddedView returns null once the form has no controls.
		/// </summary>
		public void NotifyClose()
		{
			FreEmbeddedView embeddedView = EmbeddedView;
            
			if (embeddedView != null)
			{
			    EventManager.ExecuteOnBeforeDisconnect(this.Connection);

				embeddedView.NotifyClose();

				if (embeddedView.ConnectionResult != null)
				{
					embeddedView.ConnectionResult.ActiveTime = ElapsedActiveTime;
				}

				if (embeddedView.Controls.Count > 0)
				{
					// Only the view's first child is checked; if it is a Form, it is detached,
					// closed and disposed.
					Form sender = embeddedView.Controls[0] as Form;
					if (sender != null)
					{
                        embeddedView.Controls.Remove(sender);
                        sender.Close();
                        sender.Dispose();
                    }
				}
			}
            
		    internalEmbeddedView = null;

		}

		public void NotifyDataSourceChanged( BaseConnectionDataSource datasourceChanged)
		{
			if (EmbeddedView == null)
				return;
           
			EmbeddedView.NotifyDataSourceChanged(datasourceChanged);
            
        }

		/// <summary>
		/// The pinned toolbar is created, translated and centred once, then reused. The view is
		/// hidden rather than removed, so it stays a child control.
		/// </summary>
		public void NotifyPinnedClose()
		{
			if (EmbeddedView == null)
				return;

			if (freEmbeddedPinnedToolbar == null)
			{
				freEmbeddedPinnedToolbar = new FreEmbeddedPinnedToolbar();
				freEmbeddedPinnedToolbar.FrmEmbeddedContainer = this;
				freEmbeddedPinnedToolbar.Anchor = AnchorStyles.None;
				LocalizationManager.TranslateFrame(freEmbeddedPinnedToolbar);

				this.Controls.Add(freEmbeddedPinnedToolbar);
				WinFormsUtils.CenterControl(freEmbeddedPinnedToolbar);
			}

			EmbeddedView.Visible = false;

		}

		/// <summary>
		/// With force, the cached connection lines are dropped and rebuilt; without it, only the
		/// title and active-time line are recomputed on top of any cached base.
		/// </summary>
		public void RefreshToolTip(bool force = false)
		{
            if (force)
                this.toolTipBase = null;
			toolTipText = BuildToolTipText();
		}

		public void ShowView()
		{
			if (EmbeddedView == null)
				return;

			this.Controls.Add(EmbeddedView);
			EmbeddedView.BringToFront();
		}


		/// <summary>
		/// Exceptions from changing visibility are logged and swallowed, so callers never see them.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			try
			{
				base.SetVisibleCore(value);
			}
			catch (Exception ex)
			{
			    LogManager.LogDebugError(ex);
			}
		}

	    /// <summary>
	    /// Unconnected containers, or those without a connection, get the trimmed title only.
	    /// Connected ones get the cached base plus a fresh active-time line. Once toolTipBase is
	    /// set, its embedded title is reused until a forced refresh.
	    /// </summary>
	    private string BuildToolTipText()
	    {
	        var toolTip = Title.Trim();

	        if (IsConnected && Connection != null)
	        {
	            if (toolTipBase == null)
	            {
	                toolTipBase = string.Empty;

	                // Emptiness is tested on Host, but the expanded host is what is displayed.
	                if (!string.IsNullOrEmpty(Connection.Host))
	                {
	                    toolTip += string.Format("\r\n{0}: {1}", UIResources.lblHost, Connection.HostExpanded);
	                }

	                if (!string.IsNullOrEmpty(Connection.UserName))
	                {
	                    toolTip += string.Format("\r\n{0}: {1}", UIResources.lblUserName, Connection.UserName);
	                }

	                if (!string.IsNullOrEmpty(Connection.Domain))
	                {
	                    toolTip += string.Format("\r\n{0}: {1}", UIResources.lblDomain, Connection.Domain);
	                }

	                // The console line appears when the connection asks for console and the mode
	                // is not a NoConsole variant, or when the mode itself is a Console variant.
	                // For example, Console true with mode NoConsole shows no line, and Console
	                // false with mode Console shows it.
	                if ((Connection.Console && (OpenConnectionMode != OpenConnectionMode.NoConsole && OpenConnectionMode != OpenConnectionMode.NoConsolePromptCredentialLogon))
                        || (OpenConnectionMode == OpenConnectionMode.Console || OpenConnectionMode == OpenConnectionMode.ConsolePromptCredentialLogon))
	                {
	                    toolTip += string.Format("\r\n{0}", UIResources.lblConsoleAdmin);
	                }

	                switch (OpenConnectionMode)
	                {
	                    case OpenConnectionMode.Fullscreen:
	                        toolTip += string.Format("\r\n{0}: {1}", UIResources.lblMode, UIResources.chkFullscreen);
	                        break;
	                    case OpenConnectionMode.External:
	                        toolTip += string.Format("\r\n{0}: {1}", UIResources.lblMode, UIResources.lblExternal);
	                        break;
	                    case OpenConnectionMode.Embedded:
	                        toolTip += string.Format("\r\n{0}: {1}", UIResources.lblMode, UIResources.lblEmbedded);
	                        break;
	                    case OpenConnectionMode.PromptCredentialLogon:
	                        toolTip += string.Format("\r\n{0}: {1}", UIResources.lblMode, UIResources.lblNoAutoLogin);
	                        break;
	                    case OpenConnectionMode.NoVPN:
	                        toolTip += string.Format("\r\n{0}: {1}", UIResources.lblMode, UIResources.lblNoVPN);
	                        break;
	                    case OpenConnectionMode.ConsolePromptCredentialLogon:
	                    case OpenConnectionMode.NoConsolePromptCredentialLogon:
	                        toolTip += string.Format("\r\n{0}: {1}", UIResources.lblMode, UIResources.lblNoAutoLogin);
	                        break;  
                    // Default and Console add no mode line; console is already covered by the line
                    // above.
                    case OpenConnectionMode.Default:
	                        break;
	                    case OpenConnectionMode.Console:
	                        break;
	                }

	                toolTipBase = toolTip;
	            }

	            return toolTipBase + String.Format("\r\n{0}: {1}", UIResources.colActiveTime, FormatManager.FormatTimeSpan(ElapsedActiveTime));
	        }


	        return toolTip;
	    }

	    /// <summary>
	    /// The footer starts hidden and docked to the bottom. SendToBack puts it first in docking
	    /// order, so it claims the bottom strip before other docked controls.
	    /// </summary>
	    private void CreateFreConnectionFooter()
		{
			freConnectionFooter = new Daldevel.RemoteDesktopManager.Frames.FreConnectionFooter();
			freConnectionFooter.BackColor = System.Drawing.Color.Transparent;
			freConnectionFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			freConnectionFooter.Location = new System.Drawing.Point(0, 147);
			freConnectionFooter.Name = "freConnectionFooter";
			freConnectionFooter.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			freConnectionFooter.Size = new System.Drawing.Size(292, 119);
			freConnectionFooter.TabIndex = 1;
			freConnectionFooter.TabStop = false;
			freConnectionFooter.Visible = false;
			this.Controls.Add(freConnectionFooter);
			freConnectionFooter.SendToBack();
		}

		private void FrmEmbeddedContainer_Activated(object sender, EventArgs e)
		{
			UIManager.FocusContent(this);
			this.Refresh();
		}

		/// <summary>
		/// A view that refuses to close, or any MDI-parent shutdown, requires ActionManager's
		/// consent. The view may then veto through OnBeforeClosing. Only if neither cancels does
		/// NotifyClose run; without a view, NotifyClose just clears the cache.
		/// </summary>
		private void FrmEmbeddedContainer_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (EmbeddedView != null)
			{
				if (!EmbeddedView.CanClose || e.CloseReason == CloseReason.MdiFormClosing)
				{
					if (!ActionManager.CanClose)
					{
						e.Cancel = true;
						return;
					}
				}

				EmbeddedView.OnBeforeClosing(e);
				if (e.Cancel)
					return;
			}

			NotifyClose();
		}

		private void FrmEmbeddedContainer_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+F4 is swallowed, matching the disabled Close item set through CS_NOCLOSE.
			if (e.KeyCode == Keys.F4 && e.Control)
			{
				e.SuppressKeyPress = true;
			}
		}

		private void FrmEmbeddedContainer_Load(object sender, EventArgs e)
		{
			// Replaces the icon with a clone, so the form holds its own Icon instance.
			this.Icon = this.Icon.Clone() as Icon;
		}

		private void FrmEmbeddedContainer_Resize( object sender, EventArgs e )
		{
            if (EmbeddedView != null)
            {
                EmbeddedView.ParentResize();
            }
        }

        /// <summary>
        /// Maximizing or restoring changes whether the window text is blanked, so it is recomputed
        /// on every size change.
        /// </summary>
        private void FrmEmbeddedContainer_SizeChanged(object sender, EventArgs e)
		{
			SetText();
		}

		private void OnTitleChanged()
		{
			if (this.TitleChanged != null)
			{
				this.TitleChanged(this, EventArgs.Empty);
			}
		}

		private void SetText()
		{
			// Under the new UI with the header pane shown, a maximized container shows no caption;
			// otherwise it shows Title, including any bookmark suffix.
			if (WindowState == FormWindowState.Maximized && UIManager.IsNewUI && OptionManager.Options.ShowHeaderSectionPane)
			{
                this.Text = string.Empty;
            }
			else
			{
                this.Text = Title;
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

			}

			// After base disposal, the undocked container and pinned toolbar references are cut,
			// so neither keeps the other alive. Any exception here is swallowed.
			try
			{
				base.Dispose(disposing);

				this.FrmUndockedContainer = null;

				if (freEmbeddedPinnedToolbar != null)
				{
					freEmbeddedPinnedToolbar.FrmEmbeddedContainer = null;
					freEmbeddedPinnedToolbar.Dispose();
					freEmbeddedPinnedToolbar = null;
				}
			}
			catch
			{

			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEmbeddedContainer));
			this.SuspendLayout();

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmEmbeddedContainer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FrmEmbeddedContainer_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEmbeddedContainer_FormClosing);
			this.Load += new System.EventHandler(this.FrmEmbeddedContainer_Load);
			this.SizeChanged += new EventHandler(this.FrmEmbeddedContainer_SizeChanged);
			this.KeyDown += new KeyEventHandler(FrmEmbeddedContainer_KeyDown);
            this.Resize += new EventHandler(FrmEmbeddedContainer_Resize);
			this.ResumeLayout(false);
		}

		#endregion

		#region IForm Members

		/// <summary>
		/// Explicit IForm members below each forward to the matching Form member of this instance.
		/// </summary>
		Form IForm.ActiveMdiChild
		{
			get { return ActiveMdiChild; }
		}

		bool IForm.IsDisposed
		{
			get { return IsDisposed; }
		}

		Rectangle IForm.ClientRectangle
		{
			get { return ClientRectangle; }
		}

		Control.ControlCollection IForm.Controls
		{
			get { return Controls; }
		}

		Form[] IForm.MdiChildren
		{
			get { return MdiChildren; }
		}

		bool IForm.ShowInTaskbar
		{
			get { return this.ShowInTaskbar; }
			set { this.ShowInTaskbar = value; }
		}

		bool IForm.TopMost
		{
			get { return this.TopMost; }
			set { this.TopMost = value; }
		}

		bool IForm.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		Icon IForm.Icon
		{
			get { return this.Icon; }
			set { this.Icon = value; }
		}

		FormWindowState IForm.WindowState
		{
			get { return this.WindowState; }
			set { this.WindowState = value; }
		}

		void IForm.Activate()
		{
			Activate();
		}

		void IForm.Close()
		{
			Close();
		}

		void IForm.LayoutMdi(MdiLayout a)
		{
			LayoutMdi(a);
		}

		void IForm.Show()
		{
			Show();
		}

		#endregion
	}
}
