/*
 * A query-condition dialog for the list form, which reads QueryCondition and TitleCondition from
 * it after ShowDialog returns. OK builds the condition through the base class and closes the
 * dialog only when that succeeds. Default restores the inputs with InputControlResume. Radio
 * button changes switch the period inputs: the button named "Month" enables them, any other button
 * disables them, and the year inputs stay enabled either way.
 */
using System;
using System.Windows.Forms;
using ZENLEREX.Win.Frm;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Client.Cwfx
{
    public class Cwfx_ReportDataBusinessFarComQc:FrmQueryConditionInput
    {
        private System.ComponentModel.Container components = null;

        public Cwfx_ReportDataBusinessFarComQc()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // OkButton
            // 
            this.OkButton.Name = "OkButton";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // DefaultButton
            // 
            this.DefaultButton.Name = "DefaultButton";
            this.DefaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
            // 
            // Cwfx_ReportDataBusinessFarComQc
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(346, 229);
            this.InputControlsStylesCode = "Cwfx_ReportDataBusinessFarComQc";
            this.Name = "Cwfx_ReportDataBusinessFarComQc";
            this.StateExplain = false;
            this.Text = "查询条件";
            this.RadioButtonCheckedChanged += new System.EventHandler(this.MyRadioButton_CheckedChanged);

        }
        #endregion

        private void DefaultButton_Click(object sender, System.EventArgs e)
        {
            this.InputControlResume();
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // If CreateQueryConditionString returns false, the dialog stays open so the input can
            // be corrected.
            if (this.CreateQueryConditionString())
                this.Close();
        }
        /// <summary>
        /// This handler fires for both the newly checked button and the one being unchecked. Only
        /// the checked one changes any state, so the unchecked button's call does nothing.
        /// </summary>
        private void MyRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // The cast requires every sender of RadioButtonCheckedChanged to be a MyRadioButton.
            MyRadioButton radioButton = (MyRadioButton)sender;
            HNumericUpDown periodAna = (HNumericUpDown)CommonFunction.FindControl(this, "PeriodAna");
            HNumericUpDown periodCom = (HNumericUpDown)CommonFunction.FindControl(this, "PeriodCom");
            HNumericUpDown kjYearAna = (HNumericUpDown)CommonFunction.FindControl(this, "KjYearAna");
            HNumericUpDown kjYearCom = (HNumericUpDown)CommonFunction.FindControl(this, "KjYearCom");
            // Any radio button not named "Month" is handled as the yearly choice.
            if (radioButton.Name == "Month")
            {
                if (radioButton.Checked)
                {
                    periodAna.Enabled = true;
                    periodCom.Enabled = true;
                    kjYearAna.Enabled = true;
                    kjYearCom.Enabled = true;
                }
            }
            else
            {
                if (radioButton.Checked)
                {
                    periodAna.Enabled = false;
                    periodCom.Enabled = false;
                    kjYearAna.Enabled = true;
                    kjYearCom.Enabled = true;
                }
            }
        }
    }
}
