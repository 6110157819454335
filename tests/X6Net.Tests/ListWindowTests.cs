/*
 * UI tests that start an in-process HTTP server on loopback once per class, then drive the list
 * and condition windows directly. Modal dialogs and message boxes are reached through a timer that
 * polls the open forms. Non-public WinForms members are reached by reflection. Expected grid rows
 * are the ledger sums the server computes, written as space-joined cell values.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Client.Cwfx;
using ZENLEREX.Win.Common;

namespace X6Net.Tests
{
	public class ListWindowTests
	{
		const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

		static ListWindowTests()
		{
			X6Net.Stubs.AppServer.Start("http://127.0.0.1:8790/");
		}

		static void OnModal(Action<Form> act)
		{
			// A WinForms timer ticks inside the modal message loop of ShowDialog or MessageBox. It
			// disposes itself on the first tick that finds a visible modal form, so act runs at
			// most once.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (modal == null)
					return;
				timer.Dispose();
				act(modal);
			};
			timer.Start();
		}

		static string MessageText(Form box)
		{
			// Reads a private msgbox_text field of the message box form by reflection, so it
			// depends on the WinForms implementation having that field.
			return (string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box);
		}

		static string[] GridRows(Form list)
		{
			// Single requires exactly one grid directly on the form; an empty rate cell joins as
			// nothing, hence the trailing space in some expected rows.
			return list.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
				.Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
		}

		[Fact]
		public void StartShowsToolbarTitleBarAndDialogAndExitCloses()
		{
			Cwfx_ReportDataBusinessFarComList list = new Cwfx_ReportDataBusinessFarComList();
			// The closer is armed before Show, because Show does not return until the modal dialog
			// it opens is closed.
			OnModal(dialog => dialog.Close());
			list.Show();
			// Closing the dialog without confirming leaves no query condition.
			Assert.Null(list.QueryCondition);
			ToolBar bar = list.Controls.OfType<ToolBar>().Single();
			Assert.Equal(new[] { "查询", "刷新", "", "帮助", "退出" }, bar.Buttons.Cast<ToolBarButton>().Select(b => b.Text));
			foreach (string name in new[] { "KjYearAna", "KjPeriodAnaPotLabel", "PeriodAna", "KjYearCom", "KjPeriodComPotLabel", "PeriodCom" })
				Assert.IsType<Panel>(CommonFunction.FindControl(list, name).Parent);
			// Invokes the protected OnButtonClick with the fifth button, index 4, to act as a
			// press of 退出.
			typeof(ToolBar).GetMethod("OnButtonClick", Hidden).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[4]) });
			Assert.True(list.IsDisposed);
		}

		[Fact]
		public void DialogByYearQueriesAndShowsCondition()
		{
			Cwfx_ReportDataBusinessFarComList list = new Cwfx_ReportDataBusinessFarComList();
			OnModal(dialog =>
			{
				((RadioButton)dialog.Controls["Year"]).Checked = true;
				((Button)dialog.Controls["OkButton"]).PerformClick();
			});
			list.Show();
			Assert.Equal("销售费用表对比分析(按年)", list.Text);
			Assert.Equal("2026 2025", CommonFunction.FindControl(list, "KjYearAna").Text + " " + CommonFunction.FindControl(list, "KjYearCom").Text);
			Assert.False(CommonFunction.FindControl(list, "PeriodAna").Visible);
			// For example, 运输费 4250 against 4850 gives -600, and -600 / 4850 * 100 rounds to
			// -12.37; 业务招待费 has 0 in the comparison year, so its rate is empty.
			Assert.Equal(new[] { "运输费 4250 4850 -600 -12.37", "广告费 9700 9000 700 7.78", "差旅费 1600 1700 -100 -5.88", "业务招待费 700 0 700 " }, GridRows(list));
			list.Close();
		}

		[Fact]
		public void OpenerConditionQueriesAtLoad()
		{
			Cwfx_ReportDataBusinessFarComQc qc = new Cwfx_ReportDataBusinessFarComQc();
			qc.Show();
			((Button)qc.Controls["OkButton"]).PerformClick();
			// The dialog's confirmed condition is handed over with ShowFormQuery set, and no
			// OnModal is armed, so the list is expected to query at load without opening a dialog.
			Cwfx_ReportDataBusinessFarComList list = new Cwfx_ReportDataBusinessFarComList { QueryCondition = qc.QueryCondition, ShowFormQuery = true };
			list.Show();
			// 4500 against 4000 gives 500, and 500 / 4000 * 100 = 12.500, which rounds to 12.50,
			// keeping two decimal places in the text.
			Assert.Equal(new[] { "运输费 1500 1100 400 36.36", "广告费 4500 4000 500 12.50", "差旅费 600 900 -300 -33.33", "业务招待费 700 0 700 " }, GridRows(list));
			list.Close();
		}

		[Fact]
		public void DialogTogglesPeriodsRefusesEmptyInputAndRestoresDefaults()
		{
			Cwfx_ReportDataBusinessFarComQc qc = new Cwfx_ReportDataBusinessFarComQc();
			qc.Show();
			Control periodAna = qc.Controls["PeriodAna"], kjYearAna = qc.Controls["KjYearAna"];
			Assert.True(periodAna.Enabled);
			((RadioButton)qc.Controls["Year"]).Checked = true;
			Assert.False(periodAna.Enabled);
			kjYearAna.Text = "";
			// Marking the cleared text as a user edit keeps it empty through the OK click, so the
			// empty-input check is reached.
			typeof(UpDownBase).GetProperty("UserEdit", Hidden).SetValue(kjYearAna, true);
			string message = null;
			OnModal(box => { message = MessageText(box); box.Close(); });
			((Button)qc.Controls["OkButton"]).PerformClick();
			Assert.Equal("分析年度不能为空！", message);
			Assert.Null(qc.QueryCondition);
			// A refused dialog stays open with no condition stored.
			Assert.True(qc.Visible);
			((Button)qc.Controls["DefaultButton"]).PerformClick();
			// DefaultButton restores the Default values, and unchecking Year re-enables the period
			// input.
			Assert.Equal("2026", kjYearAna.Text);
			Assert.True(periodAna.Enabled);
			qc.Close();
		}

		[Fact]
		public void F1ShowsHelpOfListWindow()
		{
			Cwfx_ReportDataBusinessFarComList list = new Cwfx_ReportDataBusinessFarComList { ShowFormQuery = true };
			list.Show();
			string message = null;
			OnModal(box => { message = box.Text + ":" + MessageText(box); box.Close(); });
			// An empty Message is enough, since only keyData is tested by the override in FrmList.
			typeof(Form).GetMethod("ProcessCmdKey", Hidden).Invoke(list, new object[] { new Message(), Keys.F1 });
			// The colon ties the match to the start of the help text rather than to the caption.
			Assert.Contains(":销售费用表对比分析", message);
			list.Close();
		}
	}
}
