using System;
using System.Collections;
using System.Text;
using System.Net.NetworkInformation;
using System.Security.Cryptography;


namespace Com.Rise.Cryptography
{
	public class HdwIDUtils
	{
		/// <summary>
		/// Code of this PC's hardware: the SHA-1 hash of the machine name, the processor count and
		/// the sorted physical addresses of its network adapters (20 bytes). The activation key is
		/// a signature of it, so a key holds only on the PC it was issued for.
		/// </summary>
		public static byte[] GetHwdCode()
		{
			ArrayList addrs = new ArrayList();
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
				{
					continue;
				}
				string addr = ni.GetPhysicalAddress().ToString();
				if (addr.Length > 0 && !addrs.Contains(addr))
				{
					addrs.Add(addr);
				}
			}
			addrs.Sort();
			StringBuilder sb = new StringBuilder();
			sb.Append(Environment.MachineName).Append(';').Append(Environment.ProcessorCount);
			foreach (string addr in addrs)
			{
				sb.Append(';').Append(addr);
			}
			using (SHA1 sha = SHA1.Create())
			{
				return sha.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
			}
		}
	}
}
