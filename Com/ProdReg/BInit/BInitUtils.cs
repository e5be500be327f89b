using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Com.Rise.Cryptography;
using Com.ProdReg.BInit.Forms;


namespace Com.ProdReg.BInit
{
	/// <summary>
	/// The product's activation state. It lives in the registry (HKEY_LOCAL_MACHINE) under the
	/// product's key: Status, SerialNumber, ActivationKey, Devices and the DeviceDict subkey.
	/// The product counts as activated only with status 5 and an activation key that is a valid
	/// DSA signature of this PC's hardware code.
	/// </summary>
	public class BInitUtils
	{
		public class ProductSet
		{
			public string RegKey;
			public byte[] TDES_Key;
			public byte[] TDES_IV;
			public string DSA_Pub_Key_XML;
		}


		// The maker's keys are not in the repository. The 3DES key only hides the hardware code in
		// the client code. The DSA public key has real domain parameters and a Y derived from a hash
		// (Y = h^((P-1)/Q) mod P), so it has no private half: no activation key passes the check.
		private static readonly byte[] m_TDES_Key = new byte[] {
			0x22, 0x9F, 0x77, 0xE6, 0x06, 0xDC, 0x5F, 0x86, 0xFD, 0x8E, 0x4C, 0xA3,
			0x57, 0x32, 0xB4, 0xF0, 0x3C, 0x63, 0x01, 0x10, 0x15, 0x53, 0xC7, 0xD5 };
		private static readonly byte[] m_TDES_IV = new byte[] { 0x53, 0xE7, 0x54, 0x5E, 0xA5, 0x9B, 0x1F, 0xEA };
		private const string m_DSA_Pub_Key_XML = "<DSAKeyValue>" +
			"<P>35nH5e9qaM4nB6UbFqc0hif4Uyk4HzGuL+kAoYcLDHq08KC2R16DMU9yuZyqULn5rI+Vibc0SkYkdwJ8oQNlmabxEF/KAQKpWDLTfbSK5v5kZFOfKC42/OCxHtc5CI0PfiTBOPa7kCucAJeVgkT3reCb2+lvDcr8Mvq2Pom9TDk=</P>" +
			"<Q>sR9KEcf2wqT4ccCKUY/Zr/XnQKk=</Q>" +
			"<G>xKpOZoGJfTyEBuIBjtp4U0BG78QMxLxi89IlFc0rU0YWBejcCEZKHlSe6EPdKixhq8mWrGtgKQStkn4slZslmAiLhIEB1fdgPFBkb6jwOPk5QpklfsZab/ubPQyOVR5RHSq4UzftlKbjFJbxNJOZ2duqIh8CUrL4+eQ2jXj6CN0=</G>" +
			"<Y>MGu6Tc3P9ppdC1H066kY3s+FJQ1K+b09tH9l722RiW2esQtKnMCGl6yMitspo2CHevlTYC+55aQH98qMRswt9oHzBMm1oFA0zhyvvvz68fRL6e7RFfUHU1F1XmR9OoGkJAh2l9uxO8t6rs3mxWTX8REzq6uLUkqZpst0f0R+kzA=</Y>" +
			"</DSAKeyValue>";


		/// <summary>
		/// 7 is the professional product, 9 the home edition.
		/// </summary>
		private static ProductSet GetProductSet(int pc)
		{
			ProductSet ps = new ProductSet();
			if (pc == 9)
			{
				ps.RegKey = "SOFTWARE\\Fennelin Technologies\\Heart Tracker HE\\Activation";
			}
			else
			{
				ps.RegKey = "SOFTWARE\\Fennelin Technologies\\Heart Tracker 3 Pro\\Activation";
			}
			ps.TDES_Key = m_TDES_Key;
			ps.TDES_IV = m_TDES_IV;
			ps.DSA_Pub_Key_XML = m_DSA_Pub_Key_XML;
			return ps;
		}


		private static object GetValue(string regKey, string name)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey))
			{
				return (key == null) ? null : key.GetValue(name);
			}
		}

		private static void SetValue(string regKey, string name, object value, RegistryValueKind kind)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(regKey))
			{
				key.SetValue(name, value, kind);
			}
		}


		/// <summary>
		/// 0 when the product is activated on this PC, else 1. Shows nothing.
		/// </summary>
		public static int CheckStateCheckOnly(int pc)
		{
			try
			{
				ProductSet ps = GetProductSet(pc);
				object status = GetValue(ps.RegKey, "Status");
				string activationKey = (string)GetValue(ps.RegKey, "ActivationKey");
				if (status != null && (int)status == 5 && activationKey != null
					&& CrUtils.VerifyHashDSAFromHex(HdwIDUtils.GetHwdCode(), activationKey, ps.DSA_Pub_Key_XML))
				{
					return 0;
				}
			}
			catch (Exception)
			{
			}
			return 1;
		}

		/// <summary>
		/// When the product is not activated, shows the activation wizard at the stored status
		/// (a stored activation whose key fails the check shows as invalid, status 6), then checks again.
		/// </summary>
		public static int CheckState(int pc)
		{
			if (CheckStateCheckOnly(pc) == 0)
			{
				return 0;
			}
			ProductSet ps = GetProductSet(pc);
			object status = GetValue(ps.RegKey, "Status");
			int st = (status == null) ? 0 : (int)status;
			if (st == 5)
			{
				st = 6;
			}
			using (FrmMain frm = new FrmMain(pc))
			{
				frm.SetParameters(ps, st);
				frm.ShowDialog();
			}
			return CheckStateCheckOnly(pc);
		}


		/// <summary>
		/// The terms of an evaluation period are not known: no trial is offered.
		/// </summary>
		public static bool CheckEvaluation(int pc)
		{
			return false;
		}

		public static bool GetEvaluationCounter(int pc, out int evaluationCounter)
		{
			evaluationCounter = 0;
			return false;
		}


		/// <summary>
		/// Address of the registered device: the first of the device codes the activation service
		/// gave; null when there is none.
		/// </summary>
		public static string GetCurrentDeviceAddress(int pc)
		{
			try
			{
				string[] devices = (string[])GetValue(GetProductSet(pc).RegKey, "Devices");
				if (devices != null && devices.Length > 0)
				{
					return devices[0];
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		public static void OpenDlgRegisteredDevices(int pc)
		{
			ProductSet ps = GetProductSet(pc);
			string[] devices = (string[])GetValue(ps.RegKey, "Devices");
			string text = "";
			if (devices != null)
			{
				using (RegistryKey dict = Registry.LocalMachine.OpenSubKey(ps.RegKey + "\\DeviceDict"))
				{
					foreach (string device in devices)
					{
						object name = (dict == null) ? null : dict.GetValue(device);
						text += device + ((name == null) ? "" : "  " + name) + "\n";
					}
				}
			}
			if (text.Length == 0)
			{
				text = "No devices are registered for this product.";
			}
			MessageBox.Show(text, "Registered Devices", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		/// <summary>
		/// Text of the first element of that name in the document; null when there is none.
		/// </summary>
		public static string GetNodeText(XmlDocument doc, string name)
		{
			XmlNodeList nodes = doc.GetElementsByTagName(name);
			return (nodes.Count > 0) ? nodes[0].InnerText : null;
		}


		public static void SetSerialNumber(string regKey, string serialNumber)
		{
			SetValue(regKey, "SerialNumber", serialNumber, RegistryValueKind.String);
		}

		/// <summary>
		/// Replaces the DeviceDict subkey: one value a device, its name by its identifier.
		/// </summary>
		public static void SetDeviceDict(string regKey, Hashtable dict)
		{
			Registry.LocalMachine.DeleteSubKeyTree(regKey + "\\DeviceDict", false);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(regKey + "\\DeviceDict"))
			{
				foreach (DictionaryEntry de in dict)
				{
					key.SetValue((string)de.Key, (string)de.Value);
				}
			}
		}

		public static void SetDevices(string regKey, string[] devices)
		{
			SetValue(regKey, "Devices", devices, RegistryValueKind.MultiString);
		}

		public static void SetActivationKey(string regKey, string activationKey)
		{
			SetValue(regKey, "ActivationKey", activationKey, RegistryValueKind.String);
		}

		public static void SetStatus(string regKey, int status)
		{
			SetValue(regKey, "Status", status, RegistryValueKind.DWord);
		}


		/// <summary>
		/// Opens a new message in the default e-mail program (a mailto: link).
		/// </summary>
		public static void RunDefaultEmailClient(string to, string subject, string body)
		{
			try
			{
				Process.Start("mailto:" + to + "?subject=" + Uri.EscapeDataString(subject) 
					+ "&body=" + Uri.EscapeDataString(body));
			}
			catch (Exception e)
			{
				MessageBox.Show("The e-mail program could not be started:\n\n" + e.Message + 
					"\n\nPlease, send the data to " + to + " yourself.", "Activation by E-mail", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
