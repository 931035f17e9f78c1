/*
 * Loads a subscription's operation history when the form is first shown and lets the user inspect
 * one operation at a time. The Shown handler queries operations ending now, starting with a
 * 168-hour window and shortening it by 24 hours each time a query throws. It follows continuation
 * tokens to collect further pages into one shared list, then binds that list to the grid. Entering
 * a grid row stores that row's operation in a field and refreshes the detail panel from it, while
 * the formatting handler supplies a status icon for image columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.AzureManagement;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmAzureViewHistory : FrmBorder
    {
        /// <summary>
        /// Passed unchanged to every list query, including the continuation requests.
        /// </summary>
        private readonly string objectIdFilter;
        private readonly IServiceManagement serviceManagement;
        private readonly string subscriptionId;
        /// <summary>
        /// Accumulates every page fetched and is the list the grid shows through bsHistory.
        /// </summary>
        private readonly SortableBindingList<SubscriptionOperation> subscriptionOperations = new SortableBindingList<SubscriptionOperation>();
        /// <summary>
        /// Operation of the row last entered; when null, the detail panel is cleared instead of
        /// filled.
        /// </summary>
        private SubscriptionOperation currentsubscriptionOperation;

		public FrmAzureViewHistory()
		{

		}

        /// <summary>
        /// Only stores its arguments; nothing is queried until the form is shown.
        /// </summary>
        public FrmAzureViewHistory(IServiceManagement servicemanagement, string subscriptionid, string filter)
		{
            serviceManagement = servicemanagement;
            this.subscriptionId = subscriptionid;
            this.objectIdFilter = filter;
		}

        protected override string PlacementID
        {
            get
            {
                return FrmBorder.DefaultPlacementID;
            }
        }

		/// <summary>
		/// ClearDisplay must run after InitializeComponent, because it writes to controls that
		/// InitializeComponent creates.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
            InitializeComponent();
            ClearDisplay();
		}

        /// <summary>
        /// Resets the detail panel to its empty state, hiding the error fields and restoring the
        /// height that has no room for them.
        /// </summary>
        private void ClearDisplay()
        {
            txtHostedService.Text = null;
            txtDeployment.Text = null;
            txtRoleInstance.Text = null;
            imStatusIcon.Image = null;
            txtOperation.Text = null;
            txtClientIP.Text = null;
            txtOperationStartedTime.Text = null;
            txtOperationCompletedTime.Text = null;
            txtDuration.Text = null;
            txtErrorCode.Visible = false;
            txtErrorDescription.Visible = false;
            lblErrorCode.Visible = false;
            lblErrorDescription.Visible = false;
            chkUsedServiceManagementApi.Checked = false;
            // At 186 pixels the error fields, placed from y 181 down to 266, fall outside the
            // panel.
            pnlHistory.Height = 186;
        }

        private void FrmAzureViewHistory_Shown(object sender, EventArgs e)
        {
            // Hour offsets tried in order, one per failed attempt. For example, after two failures
            // index is 2 and the window runs from endTime minus 120 hours to endTime.
            int[] ranges = new int[] { -168, -144, -120, -96, -72, -48, -24 };
            bool needRetry;

            using (new WaitCursor())
            {
                // Taken once, so every retry and every page uses the same end of the window.
                DateTime endTime = DateTime.Now;
                int index = 0;
                do
                {
                    try
                    {
                        SubscriptionOperationCollection operationList = serviceManagement.ListSubscriptionOperations(subscriptionId, endTime.AddHours(ranges[index]), endTime, objectIdFilter, null, null);
                        subscriptionOperations.AddRange(operationList.SubscriptionOperations.ToArray());

                        // A failure while paging keeps the pages already added and still counts as
                        // success, so no retry follows.
                        try
                        {
                            // A non-empty continuation token means more pages exist; each request
                            // repeats the same window and filter.
                            while (!string.IsNullOrEmpty(operationList.ContinuationToken))
                            {
                                operationList = serviceManagement.ListSubscriptionOperations(subscriptionId, endTime.AddHours(ranges[index]), endTime, objectIdFilter, null, operationList.ContinuationToken);
                                subscriptionOperations.AddRange(operationList.SubscriptionOperations.ToArray());
                            }
                        }
                        catch (Exception ex)
                        {
                            // Not an error cause we already have all previous operations
                            LogManager.LogSilentError(ex, true);
                        }

                        // The list is bound only after paging ends, so the grid receives the whole
                        // collected list in one step.
                        bsHistory.DataSource = subscriptionOperations;
                        UIManager.InitializeAzureHistoryDataGridView(dgHistory);
                        needRetry = false;
                    }
                    catch (Exception ex)
                    {
                        // If the time is too far behind, it will return an error (just to be sure), calculate a new time range
                        LogManager.LogSilentError(ex, true);
                        // After the 24-hour window also fails, index reaches 7 and the loop ends
                        // with the grid never bound.
                        index++;
                        needRetry = true;
                    }
                } while (needRetry && index < ranges.Length);
            }
        }

        /// <summary>
        /// Copies the selected operation into the detail fields, or clears them when there is none.
        /// </summary>
        private void RefreshAddOnDisplay()
        {
            if (currentsubscriptionOperation == null)
            {
                ClearDisplay();
                return;
            }

            txtHostedService.Text = currentsubscriptionOperation.HostedServiceName;
            txtDeployment.Text = currentsubscriptionOperation.DeploymentName;
            txtRoleInstance.Text = currentsubscriptionOperation.RoleInstanceName;

            // Status strings other than these three do not change the image.
            if (currentsubscriptionOperation.OperationStatus.Status == "Failed")
            {
                imStatusIcon.Image = Resources.ErrorLarge;
            }
            else if (currentsubscriptionOperation.OperationStatus.Status == "Succeeded")
            {
                imStatusIcon.Image = Resources.InformationLarge;
            }
            else if (currentsubscriptionOperation.OperationStatus.Status == "InProgress")
            {
                imStatusIcon.Image = Resources.RibbonRunSmall;
            }

            txtOperation.Text = currentsubscriptionOperation.OperationName;
            // The caller's ToString result fills the Email/IP box.
            txtClientIP.Text = currentsubscriptionOperation.OperationCaller.ToString();
            chkUsedServiceManagementApi.Checked = currentsubscriptionOperation.OperationCaller.UsedServiceManagementApi;

            if (currentsubscriptionOperation.OperationStarted != null)
            {
                txtOperationStartedTime.Text = currentsubscriptionOperation.OperationStarted.Value.ToString(UIManager.GetDateTimeFormat(false, true));
            }
            else
            {
                txtOperationStartedTime.Text = null;
            }

            if (currentsubscriptionOperation.OperationCompleted != null)
            {
                txtOperationCompletedTime.Text = currentsubscriptionOperation.OperationCompleted.Value.ToString(UIManager.GetDateTimeFormat(false, true));
            }
            else
            {
                txtOperationCompletedTime.Text = null;
            }

            // Shown only when both times exist, in TimeSpan's default format; a 90-second
            // operation appears as 00:01:30.
            if (currentsubscriptionOperation.OperationStarted != null && currentsubscriptionOperation.OperationCompleted != null)
            {
                txtDuration.Text = (currentsubscriptionOperation.OperationCompleted.Value - currentsubscriptionOperation.OperationStarted.Value).ToString();
            }
            else
            {
                txtDuration.Text = null;
            }

            // The panel grows to 273 pixels only when an error exists, which makes room for the
            // error code and description below the other fields.
            if (currentsubscriptionOperation.OperationStatus.Error == null)
            {
                txtErrorCode.Visible = false;
                txtErrorDescription.Visible = false;
                lblErrorCode.Visible = false;
                lblErrorDescription.Visible = false;
                pnlHistory.Height = 186;
            }
            else
            {
                txtErrorCode.Text = currentsubscriptionOperation.OperationStatus.Error.Code;
                txtErrorDescription.Text = currentsubscriptionOperation.OperationStatus.Error.Message;

                txtErrorCode.Visible = true;
                txtErrorDescription.Visible = true;
                lblErrorCode.Visible = true;
                lblErrorDescription.Visible = true;
                pnlHistory.Height = 273;
            }
        }

        /// <summary>
        /// For image columns, supplies the icon that matches the row's status. Rows whose bound
        /// item is not a SubscriptionOperation are left unchanged.
        /// </summary>
        private void dgHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            SubscriptionOperation editableObject = dgHistory.Rows[e.RowIndex].DataBoundItem as SubscriptionOperation;
            if (editableObject == null)
                return;

            if (dgHistory.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                if (editableObject.OperationStatus.Status == "Failed")
                {
                    e.Value = Resources.ErrorSmall;
                }
                else if (editableObject.OperationStatus.Status == "Succeeded")
                {
                    e.Value = Resources.InformationSmall;
                }
                else if (editableObject.OperationStatus.Status == "InProgress")
                {
                    e.Value = Resources.RibbonRunSmall;
                }
            }
        }

        /// <summary>
        /// Because this handler is attached, the grid does not show its default error dialog; data
        /// errors are ignored.
        /// </summary>
        private void dgHistory_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Uses e.RowIndex instead of the current row, because RowEnter is raised before the grid's
        /// current row changes.
        /// </summary>
        private void dgHistory_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            currentsubscriptionOperation = dgHistory.Rows[e.RowIndex].DataBoundItem as SubscriptionOperation;
            RefreshAddOnDisplay();
        }
    }
}
