/*
 * Shared form helpers: finding a control by name anywhere under a container, reading text embedded
 * as a manifest resource, and building controls from an embedded XML style. In that style, each
 * element names a control type and its attributes set properties. CreateStyleControls keeps each
 * element in the control's Tag, where the condition form later reads it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ZENLEREX.Win.Common
{
	public class CommonFunction
	{
		public static Control FindControl(Control parent, string name)
		{
			Control[] found = parent.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		internal static string ReadData(string name)
		{
			using (StreamReader reader = new StreamReader(typeof(CommonFunction).Assembly.GetManifestResourceStream(name)))
				return reader.ReadToEnd();
		}

		/// <summary>按样式生成控件：元素名为类型，属性为控件属性，Caption 为左侧标签</summary>
		internal static void CreateStyleControls(Control parent, string stylesCode)
		{
			XmlDocument style = new XmlDocument();
			style.LoadXml(ReadData(stylesCode + ".xml"));
			foreach (XmlElement e in style.DocumentElement.ChildNodes)
			{
				// Windows Forms types are tried first, then ZENLEREX.Win.UserControl types, so a
				// built-in name wins over a custom one with the same name.
				Type type = typeof(Form).Assembly.GetType("System.Windows.Forms." + e.Name)
					?? typeof(CommonFunction).Assembly.GetType("ZENLEREX.Win.UserControl." + e.Name);
				Control c = (Control)Activator.CreateInstance(type);
				c.Tag = e;
				foreach (XmlAttribute a in e.Attributes)
				{
					// Attributes with no matching property, such as Caption or Default, are
					// skipped; the others are converted with the invariant culture.
					PropertyDescriptor p = TypeDescriptor.GetProperties(c)[a.Name];
					if (p != null)
						p.SetValue(c, p.Converter.ConvertFromInvariantString(a.Value));
				}
				if (e.HasAttribute("Caption"))
					parent.Controls.Add(new Label { Text = e.GetAttribute("Caption"), AutoSize = true, Location = new Point(c.Left - 64, c.Top + 3) });
				parent.Controls.Add(c);
			}
		}
	}
}
