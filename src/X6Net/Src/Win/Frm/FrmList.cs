/*
 * List form: OnLoad builds the title bar from an embedded XML style. QueryOperation posts
 * QueryCondition as DataSet XML to the AppServer setting plus ServerQueryOperationObjectCode, then
 * binds the named returned table to the grid. F1 shows the embedded text named after the same
 * style code. InputControlsStylesCode must be set before the form loads, and QueryCondition must
 * be set before a query runs.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Win.Frm
{
	/// <summary>列表窗体：工具栏、浏览行（查询条件）、查询结果表格</summary>
	public class FrmList : Form
	{
		protected ToolBar toolBarBase = new ToolBar();
		protected ImageList imageListBase = new ImageList();
		protected Panel TitleBar = new Panel { Height = 28, Dock = DockStyle.Top };
		protected GridQuery gridQuery1 = new GridQuery { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
		protected DataSet BrowseRowQueryCondition = new DataSet();

		public FrmList()
		{
			toolBarBase.ImageList = imageListBase;
			// Controls later in the collection dock first, so the toolbar takes the top edge, the
			// title bar sits below it and the grid fills the rest.
			Controls.AddRange(new Control[] { gridQuery1, TitleBar, toolBarBase });
		}

		public string InputControlsStylesCode { get; set; }

		public DataSet QueryCondition { get; set; }

		/// <summary>打开者已给出查询条件：载入时直接查询</summary>
		public bool ShowFormQuery { get; set; }

		public string ServerQueryOperationObjectCode { get; set; }

		public string QueryReturnTableName { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			CommonFunction.CreateStyleControls(TitleBar, InputControlsStylesCode);
			base.OnLoad(e);
		}

		protected void QueryOperation()
		{
			// The setting comes from this assembly's own config file; a missing AppServer key
			// throws here.
			string server = ConfigurationManager.OpenExeConfiguration(typeof(FrmList).Assembly.Location).AppSettings.Settings["AppServer"].Value;
			DataSet result = new DataSet();
			using (WebClient client = new WebClient { Encoding = Encoding.UTF8, Proxy = null })
				result.ReadXml(new StringReader(client.UploadString(server + ServerQueryOperationObjectCode, QueryCondition.GetXml())));
			gridQuery1.Columns.Clear();
			gridQuery1.DataSource = result.Tables[QueryReturnTableName];
		}

		/// <summary>F1：焦点在子控件时也交给本窗体</summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData != Keys.F1)
				return base.ProcessCmdKey(ref msg, keyData);
			OnHelpRequested(new HelpEventArgs(MousePosition));
			return true;
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
			// If a HelpRequested subscriber sets Handled, the embedded help text is not shown.
			if (hevent.Handled)
				return;
			hevent.Handled = true;
			MessageBox.Show(this, CommonFunction.ReadData(InputControlsStylesCode + ".txt"), Text);
		}
	}
}
