using System;
using System.Collections;
using System.Text;


namespace Com.ProdReg.Product
{
	public class ProdRegProductUtils
	{
		/// <summary>
		/// Names of the registered devices by their identifier, as the activation service gave them.
		/// </summary>
		public static Hashtable DeviceDict = null;


		/// <summary>
		/// Splits the text into groups of the given length joined by dashes; the last group may be shorter.
		/// </summary>
		public static string GetDistributedStrByDashes(string str, int count)
		{
			StringBuilder sb = new StringBuilder();
			for (int i=0; i<str.Length; i+=count)
			{
				if (i > 0)
				{
					sb.Append("-");
				}
				sb.Append(str.Substring(i, Math.Min(count, str.Length - i)));
			}
			return sb.ToString();
		}
	}
}
