/*
 * Custom controls: a numeric box that keeps user-cleared text empty, and a grid whose Rows.Count
 * can be set.
 */
using System.Windows.Forms;

namespace ZENLEREX.Win.UserControl
{
	public class MyRadioButton : RadioButton
	{
	}

	public class HNumericUpDown : NumericUpDown
	{
		/// <summary>清空的输入保持为空，由查询条件窗体提示</summary>
		protected override void UpdateEditText()
		{
			if (Text != "" || !UserEdit)
				base.UpdateEditText();
		}
	}

	/// <summary>查询结果表格，Rows.Count 可设</summary>
	public class GridQuery : DataGridView
	{
		/// <summary>
		/// Rows returns the grid itself, so Rows.Count reads and writes RowCount.
		/// </summary>
		public new GridQuery Rows
		{
			get { return this; }
		}

		public int Count
		{
			get { return RowCount; }
			set { RowCount = value; }
		}
	}
}
