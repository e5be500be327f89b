using System;
using System.Windows.Forms;


namespace Com.ProdReg.BInit
{
	/// <summary>
	/// Text box of the activation wizard's serial number and activation key fields: the designer
	/// sets all it needs (upper case, five characters, centred).
	/// </summary>
	public class BInitTextBox: System.Windows.Forms.TextBox
	{
	}
}
