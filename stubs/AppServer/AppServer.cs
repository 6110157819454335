// Stand-in for the X6 application server, which cannot be had: an HTTP server on loopback that
// answers Cwfx_ReportDataBusinessFarCom_Query from the ledger it ships (year, period, item, amount).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace X6Net.Stubs
{
	public static class AppServer
	{
		static readonly string[][] Ledger = new StreamReader(typeof(AppServer).Assembly.GetManifestResourceStream("ledger.csv"))
			.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim().Split(',')).ToArray();

		static void Main(string[] args)
		{
			Start(args[0]);
			Thread.Sleep(Timeout.Infinite);
		}

		public static void Start(string prefix)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			new Thread(() => { while (true) Answer(listener.GetContext()); }) { IsBackground = true }.Start();
		}

		static void Answer(HttpListenerContext context)
		{
			using (HttpListenerResponse response = context.Response)
			{
				DataSet condition = new DataSet();
				condition.ReadXml(context.Request.InputStream);
				StringWriter answer = new StringWriter();
				Query(condition.Tables["QueryCondition"]).WriteXml(answer, XmlWriteMode.WriteSchema);
				byte[] body = Encoding.UTF8.GetBytes(answer.ToString());
				response.OutputStream.Write(body, 0, body.Length);
			}
		}

		// By month (YearMonth 1) that year and period, by year (YearMonth 2) the whole year.
		static DataTable Query(DataTable condition)
		{
			Func<string, string> value = name => condition.Select("Name='" + name + "'")[0]["Value"].ToString();
			bool byYear = value("YearMonth") == "2";
			Func<IEnumerable<string[]>, string, decimal> sum = (rows, side) =>
			{
				string year = value("KjYear" + side), period = value("Period" + side);
				return rows.Where(row => row[0] == year && (byYear || row[1] == period)).Sum(row => decimal.Parse(row[3]));
			};
			DataTable table = new DataTable("ReturnTable");
			table.Columns.Add("费用项目");
			foreach (string column in new[] { "分析期金额", "对比期金额", "差额", "变动率(%)" })
				table.Columns.Add(column, typeof(decimal));
			foreach (var item in Ledger.GroupBy(row => row[2]))
			{
				decimal ana = sum(item, "Ana"), com = sum(item, "Com");
				table.Rows.Add(item.Key, ana, com, ana - com, com == 0 ? (object)DBNull.Value : Math.Round((ana - com) / com * 100, 2));
			}
			return table;
		}
	}
}
