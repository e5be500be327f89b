/*
 * Supplies the activation wizard's texts by key from a table that is built once on first use, and
 * its logo from the main form's compiled resources. Both lookups return null for a name they do
 * not know, so callers must handle a missing entry. ProductCode is a static field that the wizard
 * sets, and nothing in this class reads it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;


namespace Com.ProdReg.BInit
{
	/// <summary>
	/// Texts and images of the activation wizard (FrmMain).
	/// </summary>
	public class BInitResUtils
	{
		/// <summary>
		/// Code of the product being activated (7, 9 for the home edition); the wizard sets it.
		/// </summary>
		public static int ProductCode = 0;

		/// <summary>
		/// Stays null until Strings first runs. After that, every lookup shares this one table.
		/// </summary>
		private static Hashtable m_Strings = null;


		private static Hashtable Strings()
		{
			if (m_Strings == null)
			{
				// The table is filled in a local and assigned to m_Strings only at the end, so the
				// field is either null or holds the complete table.
				Hashtable s = new Hashtable();
				s["txt_binit_product_group_name"] = "Heart Tracker";
				s["txt_binit_activation_email"] = "activation@example.com";
				s["txt_binit_tab_welcome_title"] = "Welcome";
				s["txt_binit_tab_welcome_content"] = "This product has to be activated before it can be used on this PC.\n\n" +
					"You need the Serial Number supplied with the product. The activation can be done over the Internet " +
					"or by e-mail.\n\n" +
					"Please, click \"Continue\" to start the process of activation.";
				s["txt_binit_tab_request_title"] = "Serial Number";
				s["txt_binit_tab_request_content"] = "Please, enter the Serial Number supplied with the product: " +
					"five groups of five characters.";
				s["txt_binit_tab_method_title"] = "Activation Method";
				s["txt_binit_tab_method_lab_cemail"] = "Your contact e-mail:";
				s["txt_binit_tab_method_content"] = "Please, choose how to activate the product.\n\n" +
					"Over the Internet the activation is done at once. By e-mail you send your Serial Number and " +
					"Client Code to us and enter the Activation Key you receive in reply.";
				s["txt_binit_tab_m_online_title"] = "Online Activation";
				s["txt_binit_tab_m_online_content"] = "Please, wait while the product is being activated over the Internet.";
				s["txt_binit_tab_m_email_title"] = "Activation by E-mail";
				// This text is built from the address entry set above, so that entry must be
				// assigned before this line.
				s["txt_binit_tab_m_email_content"] = "Please, send the Serial Number and the Client Code below to " +
					s["txt_binit_activation_email"] + ", from your e-mail program or on paper.\n\n" +
					"When you receive the Activation Key click \"Continue\" to enter it.";
				s["txt_binit_tab_activation_title"] = "Activation Key";
				s["txt_binit_tab_activation_content"] = "Please, enter the Activation Key you received: " +
					"sixteen groups of five characters.";
				s["txt_binit_tab_result_title"] = "Activation Complete";
				s["txt_binit_tab_result_content"] = "The product is activated on this PC.\n\n" +
					"Please, click \"Continue\".";
				m_Strings = s;
			}
			return m_Strings;
		}


		public static string GetResString(string name)
		{
			// Hashtable's indexer returns null for an unknown key, so an unknown name gives null
			// rather than an exception. A null name throws ArgumentNullException.
			return (string)Strings()[name];
		}


		/// <summary>
		/// The wizard's logo is the image the form's own resource set holds for its picture boxes.
		/// </summary>
		public static Image GetResImage(string name)
		{
			// A new resource manager is made on each call and reads the resources compiled for
			// FrmMain.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Forms.FrmMain));
			// Only this one name is mapped. Any other name falls through to null.
			if (name == "img_binit_logo")
			{
				return (Image)resources.GetObject("pictureBox1.Image");
			}
			return null;
		}
	}
}
