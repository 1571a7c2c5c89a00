/*
 * Builds an Item/Value table when the form loads and binds it to the grid. It holds the machine
 * code and computer name, WMI processor, board and disk properties, and /etc/machine-id when that
 * file exists. It also lists non-loopback adapter addresses, the local IP and runtime facts. Rows
 * appear in the order they are added. A WMI query that throws adds a single error row instead of
 * stopping the load.
 */
using System;
using System.Data;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;

namespace Avatar
{
	/// <summary>
	/// 硬件信息：机器码及其所用的硬件和系统信息
	/// </summary>
	public class FrmHardware : XtraForm
	{
		private DataTable dt = new DataTable();

		public FrmHardware()
		{
			InitializeComponent();
		}

		private void FrmHardware_Load(object sender, EventArgs e)
		{
			dt.Columns.Add("Item");
			dt.Columns.Add("Value");
			RegMachineHelper.GetSystemInfo();
			dt.Rows.Add("机器码", RegMachineHelper.GetMachine());
			dt.Rows.Add("计算机名", RegHistory.ComputerName);
			AddWmi("处理器", "select Name, ProcessorId from Win32_Processor");
			AddWmi("主板", "select Manufacturer, Product, SerialNumber from Win32_BaseBoard");
			AddWmi("硬盘", "select Model, SerialNumber from Win32_DiskDrive");
			// The row is added only when the file exists, so systems without it simply show no
			// machine-id entry.
			if (File.Exists("/etc/machine-id")) dt.Rows.Add("machine-id", File.ReadAllText("/etc/machine-id").Trim());
			// Loopback adapters are skipped. Every other adapter adds one row, keyed by its name.
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
				if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					dt.Rows.Add("网卡 " + ni.Name, ni.GetPhysicalAddress().ToString());
			dt.Rows.Add("本机IP", SystemHelper.GetLocalIP());
			dt.Rows.Add("操作系统", Environment.OSVersion + (Environment.Is64BitOperatingSystem ? "（64 位）" : "（32 位）"));
			dt.Rows.Add("处理器数量", Environment.ProcessorCount);
			dt.Rows.Add("用户名", Environment.UserName);
			dt.Rows.Add("运行时版本", Environment.Version);
			dt.Rows.Add("程序目录", Application.StartupPath);
			dgv.DataSource = dt;
			ReceiptHelper.InitTranslate(this);
		}

		/// <summary>
		/// WMI 查询（只在 Windows 上可用）
		/// </summary>
		private void AddWmi(string caption, string wql)
		{
			try
			{
				// Each returned object adds one row per selected property, captioned as caption
				// plus property name, for example "硬盘 Model". Two disks therefore produce two sets
				// of rows with the same captions. Convert.ToString turns a null property value
				// into an empty string.
				foreach (ManagementObject mo in new ManagementObjectSearcher(wql).Get())
					foreach (PropertyData pd in mo.Properties)
						dt.Rows.Add(caption + " " + pd.Name, Convert.ToString(pd.Value).Trim());
			}
			catch (Exception ex)
			{
				// Rows already added before the exception stay in the table. The failure adds one
				// more row with the exception message.
				dt.Rows.Add(caption, "无法读取：" + ex.Message);
			}
		}

		#region Designer
		private DataGridView dgv;

		private void InitializeComponent()
		{
			dgv = new DataGridView { Name = "dgv", Dock = DockStyle.Fill, AutoGenerateColumns = false };
			DgvHelper.AddColumn(dgv, "Item", "项目", 200);
			DgvHelper.AddColumn(dgv, "Value", "内容", 400);
			DgvHelper.Setting(dgv);
			dgv.RowTemplate.Height = 30;
			ClientSize = new Size(720, 520);
			Controls.Add(dgv);
			Name = "FrmHardware";
			Text = "硬件信息";
			Load += FrmHardware_Load;
		}
		#endregion
	}
}
