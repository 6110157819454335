/*
 * Copies each Name/Value row of a table onto the Text of the like-named control anywhere under a
 * container, skipping names with no control.
 */
using System.Data;
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
	public class CommonProcess
	{
		/// <summary>表中每行的 Value 显示在容器内名为 Name 的控件上</summary>
		public void BrowseRowData(Control control, string tableName, DataSet data)
		{
			foreach (DataRow row in data.Tables[tableName].Rows)
			{
				Control c = CommonFunction.FindControl(control, row["Name"].ToString());
				if (c != null)
					c.Text = row["Value"].ToString();
			}
		}
	}
}
