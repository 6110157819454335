/*
 * A maximized list form that gets query conditions from a modal dialog and then runs the server
 * query through the base class's QueryOperation. On load, the ShowFormQuery flag decides between
 * querying with the condition already held and opening the dialog. Toolbar clicks are dispatched
 * by each button's Tag string, so Query opens the dialog and Refresh reruns the last condition.
 * After a new condition is accepted, KjqjLabelState reads its YearMonth entry and switches the
 * window title and the visible year and period controls between a yearly and a monthly layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZENLEREX.Win.Frm;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Client.Cwfx
{
	public class Cwfx_ReportDataBusinessFarComList : FrmList
	{
        private ToolBarButton ExitButton;
        private ToolBarButton RefreshButton;
      private ToolBarButton SysHelpButton;
      private ToolBarButton QueryButton;
      private ToolBarButton toolBarButton1;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Cwfx_ReportDataBusinessFarComList()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Cwfx_ReportDataBusinessFarComList));
			this.RefreshButton = new System.Windows.Forms.ToolBarButton();
			this.SysHelpButton = new System.Windows.Forms.ToolBarButton();
			this.ExitButton = new System.Windows.Forms.ToolBarButton();
			this.QueryButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.BrowseRowQueryCondition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridQuery1)).BeginInit();
			// 
			// gridQuery1
			// 
			this.gridQuery1.Name = "gridQuery1";
			this.gridQuery1.Rows.Count = 2;
			// 
			// toolBarBase
			// 
			this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.QueryButton,
            this.RefreshButton,
            this.toolBarButton1,
            this.SysHelpButton,
            this.ExitButton});
			this.toolBarBase.Name = "toolBarBase";
			this.toolBarBase.Size = new System.Drawing.Size(1152, 43);
			this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBase_ButtonClick);
			// 
			// imageListBase
			// 
			this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
			// 
			// TitleBar
			// 
			this.TitleBar.Name = "TitleBar";
			// 
			// RefreshButton
			// 
			this.RefreshButton.ImageIndex = 8;
			this.RefreshButton.Tag = "RefreshButton";
			this.RefreshButton.Text = "刷新";
			// 
			// SysHelpButton
			// 
			this.SysHelpButton.ImageIndex = 9;
			this.SysHelpButton.Tag = "SysHelpButton";
			this.SysHelpButton.Text = "帮助";
			this.SysHelpButton.ToolTipText = "系统帮助信息(F1)";
			// 
			// ExitButton
			// 
			this.ExitButton.ImageIndex = 10;
			this.ExitButton.Tag = "ExitButton";
			this.ExitButton.Text = "退出";
			// 
			// QueryButton
			// 
			this.QueryButton.ImageIndex = 11;
			this.QueryButton.Tag = "QueryButton";
			this.QueryButton.Text = "查询";
			this.QueryButton.ToolTipText = "录入查询条件";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// Cwfx_ReportDataBusinessFarComList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(592, 323);
			this.InputControlsStylesCode = "Cwfx_ReportDataBusinessFarComList";
			this.Name = "Cwfx_ReportDataBusinessFarComList";
			this.QueryReturnTableName = "ReturnTable";
			this.ServerQueryOperationObjectCode = "Cwfx_ReportDataBusinessFarCom_Query";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Cwfx_ReportDataBusinessFarComList_Load);
			((System.ComponentModel.ISupportInitialize)(this.BrowseRowQueryCondition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridQuery1)).EndInit();

		}
		#endregion

		#region  窗体方法

        /// <summary>
        /// When bShowDialog is true, a dialog that closes without producing a QueryCondition ends
        /// the method with no query. In every other case the query runs only if a condition is
        /// already held, so Refresh before any successful query does nothing.
        /// </summary>
        private void QueryButtonOperation(bool bShowDialog)
        {
            if (bShowDialog)
            {
                Cwfx_ReportDataBusinessFarComQc conditionForm = new Cwfx_ReportDataBusinessFarComQc();
                conditionForm.ShowDialog();
                if (conditionForm.QueryCondition != null)
                {
                    this.QueryCondition = conditionForm.QueryCondition;
                    // This call must come after the assignment above, because KjqjLabelState reads
                    // this.QueryCondition.
                    KjqjLabelState();
                    CommonProcess cp = new CommonProcess();
                    // The title bar's "QueryCondition" row is filled from the dialog's
                    // TitleCondition.
                    cp.BrowseRowData(this.TitleBar, "QueryCondition", conditionForm.TitleCondition);
                }
                else
                    return;
            }
            if (null != this.QueryCondition)
                base.QueryOperation();

        }
		#endregion

		#region  Private Member

		private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            // The separator button has no Tag, so clicks on it stop here.
            if (null == e.Button.Tag)
                return;
            switch (e.Button.Tag.ToString())
            {
                case "QueryButton":
                    QueryButtonOperation(true);
                    break;
                case "RefreshButton":
                    QueryButtonOperation(false);
                    break;
                case "ExitButton":
                    this.Close();
                    break;
                case "SysHelpButton":
                    // Help is reached by simulating an F1 key press instead of being called
                    // directly.
                    SendKeys.Send("{F1}");
                    break;
            }
        }
		#endregion

        private void Cwfx_ReportDataBusinessFarComList_Load(object sender, EventArgs e)
        {
            // Exactly one of these two branches runs. If ShowFormQuery is true, the form queries
            // without a dialog. If it is false, the form opens the dialog.
            if (this.ShowFormQuery)
                QueryButtonOperation(false);
            if (!this.ShowFormQuery)
                QueryButtonOperation(true);
        }
        private void KjqjLabelState()
        {
            // The layout changes only when exactly one YearMonth row exists with value "2"
            // (yearly) or "1" (monthly). Any other value, or any other row count, leaves the title
            // and controls as they are.
            DataRow[] rowAry = this.QueryCondition.Tables["QueryCondition"].Select("Name='YearMonth'");
            if (rowAry.Length == 1 && rowAry[0]["Value"].ToString().Trim() == "2")
            {
                // The yearly layout keeps the year controls and hides both period pickers and
                // their labels.
                this.Text = "销售费用表对比分析(按年)";
                CommonFunction.FindControl(this, "KjYearAna").Visible = true;
                CommonFunction.FindControl(this, "KjYearCom").Visible = true;
                CommonFunction.FindControl(this, "KjPeriodAnaPotLabel").Visible = false;
                CommonFunction.FindControl(this, "KjPeriodComPotLabel").Visible = false;
                CommonFunction.FindControl(this, "PeriodAna").Visible = false;
                CommonFunction.FindControl(this, "PeriodCom").Visible = false;

            }
            else if (rowAry.Length == 1 && rowAry[0]["Value"].ToString().Trim() == "1")
            {
                // The monthly layout shows the year controls, the period pickers and their labels.
                this.Text = "销售费用表对比分析(按月)";
                CommonFunction.FindControl(this, "KjYearAna").Visible = true;
                CommonFunction.FindControl(this, "KjYearCom").Visible = true;
                CommonFunction.FindControl(this, "KjPeriodAnaPotLabel").Visible = true;
                CommonFunction.FindControl(this, "KjPeriodComPotLabel").Visible = true;
                CommonFunction.FindControl(this, "PeriodAna").Visible = true;
                CommonFunction.FindControl(this, "PeriodCom").Visible = true;
            }
        }
	}
}
