/*
 * Dialog that builds its inputs from an embedded XML style and resets them to each element's
 * Default attribute. On request it turns them into two Name/Value sets: QueryCondition holds the
 * values to send and TitleCondition holds the text to show. A radio button contributes its Field
 * and FieldValue attributes only when checked. Every other styled control contributes its trimmed
 * Text and blocks the result when that text is empty. A control counts as styled when its Tag
 * holds a style element, which keeps the fixed buttons and label out of both loops.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.Frm
{
	/// <summary>查询条件输入窗体：按样式生成输入控件，确定时生成查询条件</summary>
	public class FrmQueryConditionInput : Form
	{
		protected Button OkButton = new Button { Text = "确定", Location = new Point(130, 165) };
		protected Button DefaultButton = new Button { Text = "默认", Location = new Point(215, 165) };
		private Label stateExplainLabel = new Label { Text = "按[默认]恢复默认值", Location = new Point(8, 140), AutoSize = true };
		private bool stateExplain = true;

		public FrmQueryConditionInput()
		{
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 200);
			OkButton.Anchor = DefaultButton.Anchor = stateExplainLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { OkButton, DefaultButton, stateExplainLabel });
		}

		public string InputControlsStylesCode { get; set; }

		/// <summary>表 QueryCondition（Name, Value）；未确定时为 null</summary>
		public DataSet QueryCondition { get; set; }

		public DataSet TitleCondition { get; set; }

		public bool StateExplain
		{
			get { return stateExplain; }
			set { stateExplainLabel.Visible = stateExplain = value; }
		}

		public event EventHandler RadioButtonCheckedChanged;

		protected override void OnLoad(EventArgs e)
		{
			CommonFunction.CreateStyleControls(this, InputControlsStylesCode);
			foreach (Control c in Controls)
				if (c is RadioButton)
					((RadioButton)c).CheckedChanged += (sender, args) => RadioButtonCheckedChanged?.Invoke(sender, args);
			// Defaults are applied after subscribing, so checks they change also reach
			// RadioButtonCheckedChanged.
			InputControlResume();
			base.OnLoad(e);
		}

		protected void InputControlResume()
		{
			foreach (Control c in Controls)
			{
				XmlElement style = c.Tag as XmlElement;
				if (style == null)
					continue;
				if (c is RadioButton)
					((RadioButton)c).Checked = bool.Parse(style.GetAttribute("Default"));
				else
				{
					// Any styled control that is not a radio button is cast to NumericUpDown; the
					// Default text also sets Value, which throws if it lies outside
					// Minimum..Maximum.
					c.Text = style.GetAttribute("Default");
					((NumericUpDown)c).Value = decimal.Parse(c.Text);
				}
			}
		}

		protected bool CreateQueryConditionString()
		{
			DataSet query = new DataSet();
			DataTable table = query.Tables.Add("QueryCondition");
			table.Columns.Add("Name");
			table.Columns.Add("Value");
			// Clone copies the schema without rows, so both sets share the Name/Value shape.
			DataSet title = query.Clone();
			foreach (Control c in Controls)
			{
				XmlElement style = c.Tag as XmlElement;
				if (style == null)
					continue;
				// For a checked radio button, the query row gets Field and FieldValue while the
				// title row gets Field and the button's own Text.
				string name = c.Name, value = c.Text.Trim(), text = value;
				if (c is RadioButton)
				{
					if (!((RadioButton)c).Checked)
						continue;
					name = style.GetAttribute("Field");
					value = style.GetAttribute("FieldValue");
				}
				else if (value == "")
				{
					MessageBox.Show(this, style.GetAttribute("Caption") + "不能为空！", Text);
					c.Focus();
					// Nothing is assigned on failure, so QueryCondition keeps its earlier value,
					// which is null if the dialog was never confirmed.
					return false;
				}
				table.Rows.Add(name, value);
				title.Tables[0].Rows.Add(name, text);
			}
			QueryCondition = query;
			TitleCondition = title;
			return true;
		}
	}
}
