/*
 * Runs a product activation wizard laid out as tab pages whose tab strip is hidden, so every
 * handler moves between steps by setting tcMain.SelectedTab. SetParameters supplies the product
 * set and a start status, and the Load handler uses that status to pick the first page. A
 * 25-character serial number then leads either to online activation or to e-mail activation.
 * Online, one worker thread calls the activation web service while a second animates the progress
 * bar. By e-mail, the user sends a client code and later types an 80-character key. Both paths
 * check the key against this machine's hardware code with CrUtils.VerifyHashDSAFromHex, store it
 * under m_ps.RegKey and set status 5. Static fields hand the form to the worker threads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Com.Rise.Cryptography;
using Com.ProdReg.Product;


namespace Com.ProdReg.BInit.Forms
{
	public partial class FrmMain: System.Windows.Forms.Form
	{
		/// <summary>
		/// Product code given to the constructor, passed to the evaluation checks, and also copied
		/// into the static BInitResUtils.ProductCode that the resource lookups use.
		/// </summary>
		private int m_pc = 0;
		/// <summary>
		/// Set only by SetParameters; its RegKey, TDES key and IV and DSA public key are
		/// dereferenced by both activation paths, so it must be set before the user reaches them.
		/// </summary>
		private BInitUtils.ProductSet m_ps = null;
		/// <summary>
		/// Start value picks the first page in ActionsForLoad. Code sets it to 5 after a key
		/// verifies and to 7 when trial use is chosen, and the Closing handler lets those two
		/// values exit without a prompt.
		/// </summary>
		private int m_Status = 0;

		/// <summary>
		/// Re-entry guard for online activation. The online page's Enter event can fire more than
		/// once, and while this is true a second call starts no new threads; the worker clears it
		/// in its finally block.
		/// </summary>
		private static bool m_bOnlineProcess = false;
		/// <summary>
		/// Keeps the progress-bar loop alive; the activation worker clears it on every exit path,
		/// which ends the animation.
		/// </summary>
		private static bool m_bOnlineProcessThread = false;
		/// <summary>
		/// Static because the thread entry points are static methods; they reach this form's
		/// controls and fields through it. Both the evaluation check and online activation assign
		/// it.
		/// </summary>
		private static FrmMain m_FrmOnlineProcess = null;

		/// <summary>
		/// Makes the evaluation check run once per load even though the request page raises Enter
		/// repeatedly; ActionsForLoad resets it.
		/// </summary>
		private bool m_bCheckEvaluationInitiated = false;
		/// <summary>
		/// Guard that stops a second countdown thread from running the loop at the same time.
		/// </summary>
		private static bool m_bPenaltyDelayProcess = false;
		/// <summary>
		/// Condition of the countdown loop; the Closing handler clears it when the user confirms
		/// exit so the thread stops counting.
		/// </summary>
		private static bool m_bPenaltyDelayProcessThread = false;
		/// <summary>
		/// Seconds left before trial use is offered; the countdown decrements it on the UI thread,
		/// one per second.
		/// </summary>
		private int m_PenaltyDelaySec = 0;
		/// <summary>
		/// Address read from resources; it appears on the printed page and is passed to the e-mail
		/// client.
		/// </summary>
		private string m_ActivationEmail;


        public FrmMain(int pc)
		{
			InitializeComponent();
			m_pc = pc;
			// Set before Load so that InitRes resolves its strings and images for this product.
			BInitResUtils.ProductCode = m_pc;
		}


        /// <summary>
        /// Must be called before the form is shown: Load reads Status, and the activation steps
        /// dereference ps.
        /// </summary>
        public void SetParameters(BInitUtils.ProductSet ps, int Status)
		{
			m_ps = ps;
			m_Status = Status;
		}


		/// <summary>
		/// InitRes must run before the status switch, because status 6 overwrites the welcome text
		/// that InitRes has just filled in.
		/// </summary>
		private void ActionsForLoad()
		{
			m_bCheckEvaluationInitiated = false;
			InitRes();
			InitUI();
			switch (m_Status)
			{
				// Status values not listed here, such as 3, 4 or 7, fall to the default and open
				// the welcome page.
				case 0:
					SelectWelcome();
					break;

				case 1:
					SelectActivationRequest();
					break;

				case 2:
					SelectEnterActivationKey();
					break;

				// Status 5 simply opens the welcome page; SelectProductIsActivated adds nothing
				// more.
				case 5:
					SelectProductIsActivated();
					break;

				case 6:
					SelectActivationCodeIsInvalid();
					break;

				default:
					SelectWelcome();
					break;
			}
		}


		/// <summary>
		/// Fills every page header with the same logo and each page with its resource title and
		/// message text.
		/// </summary>
		private void InitRes()
		{
			Image image;
			image = BInitResUtils.GetResImage("img_binit_logo");
			pictureBox1.Image = image;
			// Right-aligns the logo to x = 625 whatever its size; a 143-pixel-wide image gets Left
			// = 482.
			pictureBox1.Left = 625 - image.Width;
			pictureBox2.Image = image;
			pictureBox2.Left = 625 - image.Width;
			pictureBox3.Image = image;
			pictureBox3.Left = 625 - image.Width;
			pictureBox4.Image = image;
			pictureBox4.Left = 625 - image.Width;
			pictureBox5.Image = image;
			pictureBox5.Left = 625 - image.Width;
			pictureBox6.Image = image;
			pictureBox6.Left = 625 - image.Width;
			pictureBox7.Image = image;
			pictureBox7.Left = 625 - image.Width;
			m_ActivationEmail = BInitResUtils.GetResString("txt_binit_activation_email");
			labWelcomeTitle.Text = BInitResUtils.GetResString("txt_binit_tab_welcome_title");
			rtbWelcomeMsg.Text = BInitResUtils.GetResString("txt_binit_tab_welcome_content");
			labRequestTitle.Text = BInitResUtils.GetResString("txt_binit_tab_request_title");
			rtbRequestMsg.Text = BInitResUtils.GetResString("txt_binit_tab_request_content");
			labMethodTitle.Text = BInitResUtils.GetResString("txt_binit_tab_method_title");
			labMethodEmailClientContactEmail.Text = BInitResUtils.GetResString("txt_binit_tab_method_lab_cemail");
			rtbMethodMsg.Text = BInitResUtils.GetResString("txt_binit_tab_method_content");
			labOnlineTitle.Text = BInitResUtils.GetResString("txt_binit_tab_m_online_title");
			rtbOnlineMsg.Text = BInitResUtils.GetResString("txt_binit_tab_m_online_content");
			labEmailTitle.Text = BInitResUtils.GetResString("txt_binit_tab_m_email_title");
			rtbEmailMsg.Text = BInitResUtils.GetResString("txt_binit_tab_m_email_content");
			labActivationTitle.Text = BInitResUtils.GetResString("txt_binit_tab_activation_title");
			rtbActivationMsg.Text = BInitResUtils.GetResString("txt_binit_tab_activation_content");
			labResultTitle.Text = BInitResUtils.GetResString("txt_binit_tab_result_title");
			rtbResultMsg.Text = BInitResUtils.GetResString("txt_binit_tab_result_content");
		}

		private void InitUI()
		{
			Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			Text = BInitResUtils.GetResString("txt_binit_product_group_name") + " Product Activation, Version " 
				+ version.ToString(3) + " Rev. " + version.Revision;
			Color headerColor = Color.FromArgb(0, 130, 200);
			labWelcomeTitle.ForeColor = headerColor;
			labRequestTitle.ForeColor = headerColor;
			labMethodTitle.ForeColor = headerColor;
			labOnlineTitle.ForeColor = headerColor;
			labEmailTitle.ForeColor = headerColor;
			labActivationTitle.ForeColor = headerColor;
			labResultTitle.ForeColor = headerColor;
            // One beige tone serves as button background, form background, page background and
            // message-box background, so the read-only rich text boxes blend into the page.
            Color buttonColor = Color.FromArgb(224, 224, 208);
			Color buttonFGColor = Color.FromKnownColor(KnownColor.ControlText);
			btnWelcomeNext.BackColor = buttonColor;
			btnWelcomeNext.ForeColor = buttonFGColor;
			btnWelcomeExit.BackColor = buttonColor;
			btnWelcomeExit.ForeColor = buttonFGColor;
			btnRequestPrev.BackColor = buttonColor;
			btnRequestPrev.ForeColor = buttonFGColor;
			btnRequestNext.BackColor = buttonColor;
			btnRequestNext.ForeColor = buttonFGColor;
			btnRequestExit.BackColor = buttonColor;
			btnRequestExit.ForeColor = buttonFGColor;
			btnMethodPrev.BackColor = buttonColor;
			btnMethodPrev.ForeColor = buttonFGColor;
			btnMethodNext.BackColor = buttonColor;
			btnMethodNext.ForeColor = buttonFGColor;
			btnMethodExit.BackColor = buttonColor;
			btnMethodExit.ForeColor = buttonFGColor;
			btnOnlinePrev.BackColor = buttonColor;
			btnOnlinePrev.ForeColor = buttonFGColor;
			btnOnlineNext.BackColor = buttonColor;
			btnOnlineNext.ForeColor = buttonFGColor;
			btnOnlineExit.BackColor = buttonColor;
			btnOnlineExit.ForeColor = buttonFGColor;
			btnEmailPrev.BackColor = buttonColor;
			btnEmailPrev.ForeColor = buttonFGColor;
			btnEmailNext.BackColor = buttonColor;
			btnEmailNext.ForeColor = buttonFGColor;
			btnEmailRunClient.BackColor = buttonColor;
			btnEmailRunClient.ForeColor = buttonFGColor;
			btnEmailPrint.BackColor = buttonColor;
			btnEmailPrint.ForeColor = buttonFGColor;
			btnActivationPrev.BackColor = buttonColor;
			btnActivationPrev.ForeColor = buttonFGColor;
			btnActivationNext.BackColor = buttonColor;
			btnActivationNext.ForeColor = buttonFGColor;
			btnActivationExit.BackColor = buttonColor;
			btnActivationExit.ForeColor = buttonFGColor;
			btnResultPrev.BackColor = buttonColor;
			btnResultPrev.ForeColor = buttonFGColor;
			btnResultNext.BackColor = buttonColor;
			btnResultNext.ForeColor = buttonFGColor;
			Color panelColor = buttonColor;
			BackColor = panelColor;
			for (int i=0; i<tcMain.TabCount; i++)
			{
				tcMain.TabPages[i].BackColor = panelColor;
			}
			rtbWelcomeMsg.BackColor = panelColor;
			rtbRequestMsg.BackColor = panelColor;
			rtbMethodMsg.BackColor = panelColor;
			rtbOnlineMsg.BackColor = panelColor;
			rtbEmailMsg.BackColor = panelColor;
			rtbActivationMsg.BackColor = panelColor;
			rtbResultMsg.BackColor = panelColor;

			// Hides the tab headers by sliding the control up by the header height plus 4 and
			// growing it by the header height. With ItemSize.Height 18, Top goes from 0 to -22 and
			// Height from 400 to 418.
			tcMain.Top = tcMain.Top - tcMain.ItemSize.Height - 4;
			tcMain.Height = tcMain.Height + tcMain.ItemSize.Height;
            // Clips the control to the page rectangle, so the tab strip is not drawn even where it
            // would still show.
            tcMain.Region = new Region(new RectangleF(tpWelcome.Left, tpWelcome.Top, tpWelcome.Width, tpWelcome.Height + tcMain.ItemSize.Height));
			// Shrinks the form by the header height to match; with headers of 18 pixels the form
			// becomes 378 high.
			Height = 396 - tcMain.ItemSize.Height;
			Width = 638;

			// Pages sit 4 pixels in from the control's edge, so shifting the control left puts the
			// page edge at the form edge.
			tcMain.Left = -4;
        }


        private void SelectWelcome()
		{
			tcMain.SelectedTab = tpWelcome;
		}

		/// <summary>
		/// Used when the wizard starts at this page (status 1 or 2 going back). Back is hidden, and
		/// Continue and Trial Use are moved left to fill the gap it leaves.
		/// </summary>
		private void SelectActivationRequest()
		{
			tcMain.SelectedTab = tpRequestActivation;
			btnRequestPrev.Visible = false;
			btnRequestNext.Left = 16;
			btnRequestEval.Left = 128;
		}

		private void SelectEnterActivationKey()
		{
			tcMain.SelectedTab = tpEnterActivationKey;
		}

		private void SelectProductIsActivated()
		{
			SelectWelcome();
		}

		/// <summary>
		/// Only rewrites the welcome text; the page stays the one the designer selects, index 0.
		/// </summary>
		private void SelectActivationCodeIsInvalid()
		{
			rtbWelcomeMsg.Text =  "The Activation Key for the product on this PC is invalid.\n\n" +
				"If you changed the PC or its hardware configuration please contact us.\n\n" +
				"In order to use the product you have to obtain a new valid Activation Key.\n\n" +
				"Please, click \"Continue\" to start the process of activation.";
		}


		/// <summary>
		/// Shows the Trial Use button and starts its countdown only when the product is eligible
		/// for evaluation. The button stays disabled until the countdown thread enables it. Any
		/// exception, including the invalid counter packet, is reported in a warning box and
		/// returns false.
		/// </summary>
		private bool ActionsForCheckEvaluation()
		{
			try
			{
				btnRequestEval.Enabled = false;
				// Not eligible: the button stays hidden and disabled.
				if (!BInitUtils.CheckEvaluation(m_pc))
				{
					return false;
				}

				int evaluationCounter;
				if (!BInitUtils.GetEvaluationCounter(m_pc, out evaluationCounter))
				{
					throw new Exception("The evaluation counter control packet has invalid content.");
				}
				btnRequestEval.Visible = true;

				// The static form reference and the thread flag must be set before the thread
				// starts, since the loop reads both at once.
				m_FrmOnlineProcess = this;
				m_PenaltyDelaySec = (int)Math.Pow(1.0, evaluationCounter) - 1;
				m_bPenaltyDelayProcessThread = true;
				System.Threading.Thread prdprc = new System.Threading.Thread(new System.Threading.ThreadStart(
					PrcTrialPenaltyDelay));
				// Runs below normal priority; the thread only updates the caption and sleeps.
				prdprc.Priority = System.Threading.ThreadPriority.BelowNormal;
				prdprc.Start();

				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(this, "The procedure of checking for evaluation eligibility has encountered and error:\n\n" +
					e.Message, "Checking Evaluation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>
		/// Counts the penalty delay down on the Trial Use button. Whatever ends the loop, the
		/// finally block restores the caption and enables the button, so trial use becomes
		/// available even if counting fails.
		/// </summary>
		private static void PrcTrialPenaltyDelay()
		{
			if (m_bPenaltyDelayProcess)
			{
				return;
			}
			m_bPenaltyDelayProcess = true;
			try
			{
				// Stops when the seconds reach 0 or when the user confirms exit.
				while(m_FrmOnlineProcess.m_PenaltyDelaySec >= 1 && m_bPenaltyDelayProcessThread)
				{
					m_FrmOnlineProcess.btnRequestEval.Invoke((MethodInvoker)delegate()
						{
							// Invoke is synchronous, so the post-decrement is done before the next
							// check. Starting at 3, the captions read 3, 2 and 1 seconds, and the
							// loop then ends.
							m_FrmOnlineProcess.btnRequestEval.Text = "Trial Use in " + (m_FrmOnlineProcess.m_PenaltyDelaySec--) 
								+ " sec.";
						});
					Application.DoEvents();
					System.Threading.Thread.Sleep(1000);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Both updates go through Invoke because this runs on the worker thread and the
				// button belongs to the UI thread.
				m_FrmOnlineProcess.btnRequestEval.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnRequestEval.Text = "Trial Use";
					});
					m_FrmOnlineProcess.btnRequestEval.Invoke((MethodInvoker)delegate()
						{
							m_FrmOnlineProcess.btnRequestEval.Enabled = true;
						});
				m_bPenaltyDelayProcess = false;
			}
		}


		/// <summary>
		/// Joins the first five characters of each serial box. A box with fewer than five
		/// characters makes Substring throw, and the catch leaves the partial string. For example
		/// "ABCDE" and "FGH" stop at 5 characters, which fails the length test.
		/// </summary>
		private bool ActionsToPreliminaryCheckSerialNumber()
		{
			string serial = "";
			try
			{
				serial += tbRequestSN0.Text.Substring(0, 5);
				serial += tbRequestSN1.Text.Substring(0, 5);
				serial += tbRequestSN2.Text.Substring(0, 5);
				serial += tbRequestSN3.Text.Substring(0, 5);
				serial += tbRequestSN4.Text.Substring(0, 5);
			}
			catch (Exception)
			{
			}
			// Five boxes of at most 5 characters each (MaxLength 5) only reach 25 when every box
			// is full.
			if (serial.Length != 25)
			{
				MessageBox.Show(this, "Specified content is not a valid Serial Number.\n\n" +
					"Please, specify your real Serial Number correctly.", "Activation Request", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same rule for the 16 activation-key boxes: 16 × 5 = 80 characters, and any short box
		/// stops concatenation early.
		/// </summary>
		private bool ActionsToPreliminaryCheckActivationKey()
		{
			string activationKey = "";
			try
			{
				activationKey += tbActivationAKA0.Text.Substring(0, 5);
				activationKey += tbActivationAKA1.Text.Substring(0, 5);
				activationKey += tbActivationAKA2.Text.Substring(0, 5);
				activationKey += tbActivationAKA3.Text.Substring(0, 5);
				activationKey += tbActivationAKB0.Text.Substring(0, 5);
				activationKey += tbActivationAKB1.Text.Substring(0, 5);
				activationKey += tbActivationAKB2.Text.Substring(0, 5);
				activationKey += tbActivationAKB3.Text.Substring(0, 5);
				activationKey += tbActivationAKC0.Text.Substring(0, 5);
				activationKey += tbActivationAKC1.Text.Substring(0, 5);
				activationKey += tbActivationAKC2.Text.Substring(0, 5);
				activationKey += tbActivationAKC3.Text.Substring(0, 5);
				activationKey += tbActivationAKD0.Text.Substring(0, 5);
				activationKey += tbActivationAKD1.Text.Substring(0, 5);
				activationKey += tbActivationAKD2.Text.Substring(0, 5);
				activationKey += tbActivationAKD3.Text.Substring(0, 5);
			}
			catch (Exception)
			{
			}
			if (activationKey.Length != 80)
			{
				MessageBox.Show(this, "Specified content is not a valid Activation Key.\n\n" +
					"Please, specify the correct Activation Key.", "Activation", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Both radio buttons call this, and it does nothing; the chosen method only matters when
		/// btnMethodNext reads rbMethodInternet.
		/// </summary>
		private void ActionsForMethodChange()
		{
		}


		/// <summary>
		/// Starts the progress animation and the activation worker as separate threads and returns
		/// at once, so the UI stays responsive. If a thread fails to start, the guard is cleared so
		/// a later Enter can try again.
		/// </summary>
		private void ActionsForOnlineActivation()
		{
			if (m_bOnlineProcess)
			{
				return;
			}
			m_bOnlineProcess = true;
			try
			{
				m_FrmOnlineProcess = this;
				m_bOnlineProcessThread = true;
				System.Threading.Thread pbprc = new System.Threading.Thread(new System.Threading.ThreadStart(
					PrcProgressBar));
				// The progress thread gets higher priority than the worker so the bar keeps moving
				// while the service call blocks.
				pbprc.Priority = System.Threading.ThreadPriority.AboveNormal;
				pbprc.Start();
				System.Threading.Thread oaprc = new System.Threading.Thread(new System.Threading.ThreadStart(
					PrcOnlineActivationProcess));
				oaprc.Priority = System.Threading.ThreadPriority.BelowNormal;
				oaprc.Start();
			}
			catch (Exception)
			{
				m_bOnlineProcess = false;
			}
		}

		/// <summary>
		/// Sweeps the bar repeatedly until the worker clears m_bOnlineProcessThread, then leaves it
		/// full. Every exception is swallowed, so a closed form just ends the thread.
		/// </summary>
		private static void PrcProgressBar()
		{
			try
			{
				// With Step 2 and the usual Maximum of 100, a sweep takes 50 steps of 100 ms,
				// about 5 seconds, before wrapping to 0.
				int count = m_FrmOnlineProcess.pbOnline.Maximum;
				do
				{
					m_FrmOnlineProcess.pbOnline.Invoke((MethodInvoker)delegate() 
						{
							m_FrmOnlineProcess.pbOnline.PerformStep();
						});
					if (m_FrmOnlineProcess.pbOnline.Value >= count)
					{
						m_FrmOnlineProcess.pbOnline.Invoke((MethodInvoker)delegate() 
							{
								m_FrmOnlineProcess.pbOnline.Value = 0;
							});
					}
					m_FrmOnlineProcess.pbOnline.Invoke((MethodInvoker)delegate() 
						{
							m_FrmOnlineProcess.pbOnline.Refresh();
						});
					System.Threading.Thread.Sleep(100);
				}
				while(m_bOnlineProcessThread);
				// After the loop the bar is forced to 100 so it ends full whatever point the sweep
				// had reached.
				m_FrmOnlineProcess.pbOnline.Invoke((MethodInvoker)delegate() 
					{
						m_FrmOnlineProcess.pbOnline.Value = 100;
					});
				m_FrmOnlineProcess.pbOnline.Invoke((MethodInvoker)delegate() 
					{
						m_FrmOnlineProcess.pbOnline.Refresh();
					});
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Worker for online activation. It sends the serial number and an encrypted hardware code
		/// to the service and stores what comes back. Errors return the user to the method page
		/// with Back visible; on success it shows Continue. Every path ends in the finally block,
		/// which restores Cancel and releases the re-entry guard.
		/// </summary>
		private static void PrcOnlineActivationProcess()
		{
			try
			{
				// Hides Back, Continue and Cancel so the user cannot leave the page while the
				// request is running.
				m_bOnlineProcessThread = true;
				m_FrmOnlineProcess.btnOnlinePrev.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnOnlinePrev.Visible = false;
					});
				m_FrmOnlineProcess.btnOnlineNext.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnOnlineNext.Visible = false;
					});
				m_FrmOnlineProcess.btnOnlineExit.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnOnlineExit.Visible = false;
					});
				// The boxes were already checked to hold 5 characters each, so the serial number
				// is 25 characters without dashes, uppercased.
				string serialNumber = "";
				serialNumber += m_FrmOnlineProcess.tbRequestSN0.Text.Substring(0, 5);
				serialNumber += m_FrmOnlineProcess.tbRequestSN1.Text.Substring(0, 5);
				serialNumber += m_FrmOnlineProcess.tbRequestSN2.Text.Substring(0, 5);
				serialNumber += m_FrmOnlineProcess.tbRequestSN3.Text.Substring(0, 5);
				serialNumber += m_FrmOnlineProcess.tbRequestSN4.Text.Substring(0, 5);
				serialNumber = serialNumber.ToUpper();
				// The hardware code is encrypted with the product's TDES key and IV and sent as
				// hex; the raw bytes are kept for checking the returned key.
				byte[] hdwCode = HdwIDUtils.GetHwdCode();
				string strHdwCode = CrUtils.BytesToHexStr(CrUtils.Encrypt3DES(hdwCode, 
					m_FrmOnlineProcess.m_ps.TDES_Key, 
					m_FrmOnlineProcess.m_ps.TDES_IV));
				string activationKey = null;

				// The lookup document comes from the ActivationLookupURL app setting and is parsed
				// with DTDs ignored and no resolver. Any failure here is rethrown as the message
				// about the lookup server and Internet connection.
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				try
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Ignore;
					settings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(System.Configuration.ConfigurationManager.AppSettings["ActivationLookupURL"], settings))
					{
						doc.Load(reader);
					}
				}
				catch (Exception)
				{
					throw new Exception("Could not access a valid route on the lookup server.\n\n" +
						"Please, make sure Internet connection is available.");
				}
				WebRef_ActivationService.ActivationService webSrv = new WebRef_ActivationService.ActivationService();
				// The service endpoint is not fixed; it is taken from the MainServiceURL node of
				// the lookup document.
				webSrv.Url = BInitUtils.GetNodeText(doc, "MainServiceURL");
				doc = null;

				// The activation key is returned through the ref parameter; srvRes only reports
				// success or the error texts.
				WebRef_ActivationService.SrvRes srvRes = webSrv.ActivateSerial(serialNumber, strHdwCode, 
					m_FrmOnlineProcess.tbMethodEmailClientContactEmail.Text, ref activationKey);

				// A refused request shows the service's own error and original exception texts,
				// then returns to the method page.
				if (!srvRes.bOk)
				{
					m_bOnlineProcessThread = false;
					MessageBox.Show(m_FrmOnlineProcess, "The process of online activation has encountered an error:\n\n" + 
						srvRes.ErrMessage + "\n\n" + srvRes.ErrOriginalExceptionMessage, 
						"Online Activation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					m_FrmOnlineProcess.btnOnlinePrev.Invoke((MethodInvoker)delegate()
						{
							m_FrmOnlineProcess.btnOnlinePrev.Visible = true;
						});
					m_FrmOnlineProcess.tcMain.Invoke((MethodInvoker)delegate()
						{
							m_FrmOnlineProcess.tcMain.SelectedTab = m_FrmOnlineProcess.tpActivationMethod;
						});
					return;
				}
				// The serial number is saved as soon as the service accepts it, before the key is
				// verified.
				BInitUtils.SetSerialNumber(m_FrmOnlineProcess.m_ps.RegKey, serialNumber);

				object[] dictData;
				// The device dictionary and device codes are optional extras, stored only when
				// their calls succeed. A failure leaves the earlier values and does not stop
				// activation.
				srvRes = webSrv.GetDeviceDictData(serialNumber, out dictData);
				if (srvRes.bOk)
				{
					Hashtable dict = new Hashtable();
					// Hashtable.Add throws on a repeated identifier; that exception reaches the
					// outer catch and is reported as a communication error.
					foreach (WebRef_ActivationService.DeviceDictDB dt in dictData)
					{
						dict.Add(dt.PrivateDeviceIdentifier.ToString(), dt.PrivateDeviceName);
					}
					ProdRegProductUtils.DeviceDict = dict;
					BInitUtils.SetDeviceDict(m_FrmOnlineProcess.m_ps.RegKey, dict);
				}

				string[] devices;
				srvRes = webSrv.GetDeviceCodes(serialNumber, out devices);
				if (srvRes.bOk)
				{
					BInitUtils.SetDevices(m_FrmOnlineProcess.m_ps.RegKey, devices);
				}

				// The key from the server is stored only if it verifies against the raw hardware
				// code and the product's DSA public key.
				if (!CrUtils.VerifyHashDSAFromHex(hdwCode, activationKey, m_FrmOnlineProcess.m_ps.DSA_Pub_Key_XML))
				{
					m_bOnlineProcessThread = false;
					MessageBox.Show(m_FrmOnlineProcess, "The Activation Key returned by the server is invalid.\n\nPlease call our Customer Support." +
						srvRes.ErrMessage + "\n\n" + srvRes.ErrOriginalExceptionMessage, 
						"Online Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_FrmOnlineProcess.btnOnlinePrev.Invoke((MethodInvoker)delegate()
						{
							m_FrmOnlineProcess.btnOnlinePrev.Visible = true;
						});
					m_FrmOnlineProcess.tcMain.Invoke((MethodInvoker)delegate()
						{
							m_FrmOnlineProcess.tcMain.SelectedTab = m_FrmOnlineProcess.tpActivationMethod;
						});
					return;
				}
				// Key and status 5 are written under the product's registry key; m_Status is
				// updated too, so closing the form no longer asks for confirmation.
				BInitUtils.SetActivationKey(m_FrmOnlineProcess.m_ps.RegKey, activationKey);
				
				m_FrmOnlineProcess.m_Status = 5;
				BInitUtils.SetStatus(m_FrmOnlineProcess.m_ps.RegKey, m_FrmOnlineProcess.m_Status);

				// Stops the progress animation before the completion text appears.
				m_bOnlineProcessThread = false;
				m_FrmOnlineProcess.rtbOnlineMsg.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.rtbOnlineMsg.Text = "The process of activation is complete." +
							"\n\n" + "Please, click \"Continue\".";
					});
				// Back on the result page is hidden so the user cannot step back past a finished
				// activation.
				m_FrmOnlineProcess.btnResultPrev.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnResultPrev.Visible = false;
					});
				m_FrmOnlineProcess.btnOnlineNext.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnOnlineNext.Visible = true;
					});
				m_FrmOnlineProcess.btnOnlineNext.Invoke((MethodInvoker)delegate()
					{
						// Back on this page stays hidden after success, so Continue takes its
						// left-hand slot, which is x = 16 as on the result page.
						m_FrmOnlineProcess.btnOnlineNext.Left = m_FrmOnlineProcess.btnResultPrev.Left;
					});
			}
			catch (Exception e)
			{
				// Anything thrown above, including the lookup failure and a server URL that cannot
				// be reached, lands here and returns the user to the method page.
				m_bOnlineProcessThread = false;
				MessageBox.Show(m_FrmOnlineProcess, "The process of online activation has encountered a communication error:\n\n" +
					e.Message, "Online Activation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				m_FrmOnlineProcess.btnOnlinePrev.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnOnlinePrev.Visible = true;
					});
				m_FrmOnlineProcess.tcMain.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.tcMain.SelectedTab = m_FrmOnlineProcess.tpActivationMethod;
					});
			}
			finally
			{
				// Cancel is made visible again on every path, and the guard is released last so a
				// later visit to the page can start a new run.
				m_bOnlineProcessThread = false;
				m_FrmOnlineProcess.btnOnlineExit.Invoke((MethodInvoker)delegate()
					{
						m_FrmOnlineProcess.btnOnlineExit.Visible = true;
					});
				m_bOnlineProcess = false;
			}
		}


		/// <summary>
		/// Fills the e-mail page with the serial number and the client code each time the page is
		/// entered. The serial number is saved and status 2 is stored, the value ActionsForLoad
		/// maps to the key-entry page. An exception leaves the data box as it was.
		/// </summary>
		private void ActionsForEmailActivation()
		{
			try
			{
				string serialNumber = "";
				// The displayed form keeps dashes, such as ABCDE-FGHIJ-KLMNO-PQRST-UVWXY; the
				// stored form below has the same 25 characters without them.
				serialNumber += tbRequestSN0.Text.Substring(0, 5) + "-";
				serialNumber += tbRequestSN1.Text.Substring(0, 5) + "-";
				serialNumber += tbRequestSN2.Text.Substring(0, 5) + "-";
				serialNumber += tbRequestSN3.Text.Substring(0, 5) + "-";
				serialNumber += tbRequestSN4.Text.Substring(0, 5);
				string internalSerial = "";
				internalSerial += tbRequestSN0.Text.Substring(0, 5);
				internalSerial += tbRequestSN1.Text.Substring(0, 5);
				internalSerial += tbRequestSN2.Text.Substring(0, 5);
				internalSerial += tbRequestSN3.Text.Substring(0, 5);
				internalSerial += tbRequestSN4.Text.Substring(0, 5);
				byte[] hdwCode = HdwIDUtils.GetHwdCode();
				// The encrypted hardware code is built the same way as for online activation, so
				// either path sends the same client code.
				string strHdwCode = CrUtils.BytesToHexStr(CrUtils.Encrypt3DES(hdwCode, 
					m_ps.TDES_Key, m_ps.TDES_IV));
				BInitUtils.SetSerialNumber(m_ps.RegKey, internalSerial.ToUpper());
				// The hex client code goes through GetDistributedStrByDashes with 8 before
				// display; this text is also what gets printed and e-mailed.
				rtbEmailData.Text = "Product Serial Number:\n" + serialNumber + "\n\n" +
					"Client Code:\n" + 
					ProdRegProductUtils.GetDistributedStrByDashes(strHdwCode, 8);
				BInitUtils.SetStatus(m_ps.RegKey, 2);
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Prints only if the page setup dialog is confirmed; the drawing happens in the PrintPage
		/// handler.
		/// </summary>
		private void PrintEmailActivationInfo()
		{
			PageSetupDialog dlg = new PageSetupDialog();
			dlg.Document = PrintDocEmailActivationInfo;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				PrintDocEmailActivationInfo.Print();
			}
		}

		/// <summary>
		/// Draws a bold two-line request naming m_ActivationEmail at the top, then each line of the
		/// e-mail data box below it.
		/// </summary>
		private void PrintEmailActivationInfoPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Font font1 = new Font("Tahoma", 16, GraphicsUnit.Pixel);
			Font font2 = new Font(font1, FontStyle.Bold);
			Brush brush = new SolidBrush(Color.Black);
			e.Graphics.DrawString("To activate your product please send this Serial Number\n" +
				"and your Client Code to " + m_ActivationEmail + ":\n", 
				font2, brush, 0, 0);
			for (int i=0; i<rtbEmailData.Lines.Length; i++)
			{
				e.Graphics.DrawString(rtbEmailData.Lines[i], font1, brush, 0, i * 20 + 60);
			}
		}


		/// <summary>
		/// Verifies the typed 80-character key against this machine's hardware code. If it matches,
		/// it stores the key and status 5 and opens the result page with Back hidden. Otherwise the
		/// user stays on the key page.
		/// </summary>
		private void ActionsForManualActivation()
		{
			try
			{
				string activationKey = "";
				activationKey += tbActivationAKA0.Text.Substring(0, 5);
				activationKey += tbActivationAKA1.Text.Substring(0, 5);
				activationKey += tbActivationAKA2.Text.Substring(0, 5);
				activationKey += tbActivationAKA3.Text.Substring(0, 5);
				activationKey += tbActivationAKB0.Text.Substring(0, 5);
				activationKey += tbActivationAKB1.Text.Substring(0, 5);
				activationKey += tbActivationAKB2.Text.Substring(0, 5);
				activationKey += tbActivationAKB3.Text.Substring(0, 5);
				activationKey += tbActivationAKC0.Text.Substring(0, 5);
				activationKey += tbActivationAKC1.Text.Substring(0, 5);
				activationKey += tbActivationAKC2.Text.Substring(0, 5);
				activationKey += tbActivationAKC3.Text.Substring(0, 5);
				activationKey += tbActivationAKD0.Text.Substring(0, 5);
				activationKey += tbActivationAKD1.Text.Substring(0, 5);
				activationKey += tbActivationAKD2.Text.Substring(0, 5);
				activationKey += tbActivationAKD3.Text.Substring(0, 5);
				byte[] hdwCode = HdwIDUtils.GetHwdCode();
				// A false result and an exception inside the check both give the same invalid-key
				// message and return without saving.
				try
				{
					if (!CrUtils.VerifyHashDSAFromHex(hdwCode, activationKey, m_ps.DSA_Pub_Key_XML))
					{
						throw new Exception();
					}
				}
				catch (Exception)
				{
					MessageBox.Show(m_FrmOnlineProcess, "The specified Activation Key is invalid.\n\n" +
						"Please make sure you specify correct Activation Key.", 
						"Activation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The key is saved before the status, and m_Status follows, so the Closing prompt
				// is skipped afterwards.
				BInitUtils.SetActivationKey(m_ps.RegKey, activationKey);
				m_Status = 5;
				BInitUtils.SetStatus(m_ps.RegKey, m_Status);
				rtbActivationMsg.Text = "The activation process is complete." +
					"\n\n" + "Please, click \"Continue\".";
				btnResultPrev.Visible = false;
				tcMain.SelectedTab = tpResult;
			}
			catch (Exception)
			{
				MessageBox.Show(m_FrmOnlineProcess, "Error occured during checking the Activation Key:\n\n", 
					"Activation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// Close raises the Closing handler, which prompts unless m_Status is 5 or 7.
		/// </summary>
		private void CloseOK()
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Cancel goes through the same Closing prompt; answering No keeps the form open.
		/// </summary>
		private void CloseCancel()
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}


	    #region Events
        private void FrmMain_Load(object sender, System.EventArgs e)
        {
			ActionsForLoad();
        }


		private void btnWelcomeNext_Click(object sender, System.EventArgs e)
        {
			tcMain.SelectedTab = tpRequestActivation;
		}

		private void btnWelcomeExit_Click(object sender, System.EventArgs e)
        {
			CloseCancel();
        }


		private void tpRequestActivation_Enter(object sender, System.EventArgs e)
		{
			// The evaluation check runs on the first entry to this page only, not on every Enter.
			if (!m_bCheckEvaluationInitiated)
			{
				m_bCheckEvaluationInitiated = true;
				ActionsForCheckEvaluation();
			}
			// Only when the focus comes from outside the page: under Mono each move between its
			// boxes raises Enter again.
			if (!tpRequestActivation.ContainsFocus)
			{
				tbRequestSN0.Focus();
			}
        }


		private void btnRequestPrev_Click(object sender, System.EventArgs e)
        {
			tcMain.SelectedTab = tpWelcome;
		}

		/// <summary>
		/// Moves on only when all five serial boxes are full; otherwise the warning from the check
		/// is shown.
		/// </summary>
		private void btnRequestNext_Click(object sender, System.EventArgs e)
        {
			if (ActionsToPreliminaryCheckSerialNumber())
			{
				tcMain.SelectedTab = tpActivationMethod;
			}
		}

		/// <summary>
		/// Status 7 marks trial use, which lets CloseOK pass the Closing handler without a prompt.
		/// </summary>
		private void btnRequestEval_Click(object sender, System.EventArgs e)
        {
			m_Status = 7;
			CloseOK();
		}

		private void btnRequestExit_Click(object sender, System.EventArgs e)
        {
			CloseCancel();
        }


		private void tpActivationMethod_Enter(object sender, System.EventArgs e)
		{
			tbMethodEmailClientContactEmail.Focus();
		}

		private void btnMethodPrev_Click(object sender, System.EventArgs e)
        {
			tcMain.SelectedTab = tpRequestActivation;
		}

		/// <summary>
		/// Internet is checked by default, so any other choice means e-mail.
		/// </summary>
		private void btnMethodNext_Click(object sender, System.EventArgs e)
        {
			if (rbMethodInternet.Checked)
			{
				tcMain.SelectedTab = tpOnlineActivation;
			}
			else
			{
				tcMain.SelectedTab = tpEmailActivation;
			}
		}

		private void btnMethodExit_Click(object sender, System.EventArgs e)
        {
			CloseCancel();
		}

		private void rbMethodEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			ActionsForMethodChange();
        }

		private void rbMethodInternet_CheckedChanged(object sender, System.EventArgs e)
		{
			ActionsForMethodChange();
        }


		/// <summary>
		/// Entering the page starts the activation at once; repeated Enter events are absorbed by
		/// the m_bOnlineProcess guard.
		/// </summary>
		private void tpOnlineActivation_Enter(object sender, System.EventArgs e)
		{
			ActionsForOnlineActivation();
        }

		private void btnOnlinePrev_Click(object sender, System.EventArgs e)
        {
			tcMain.SelectedTab = tpActivationMethod;
		}

		private void btnOnlineNext_Click(object sender, System.EventArgs e)
        {
			tcMain.SelectedTab = tpResult;
		}

		private void btnOnlineExit_Click(object sender, System.EventArgs e)
        {
			CloseCancel();
		}


		/// <summary>
		/// Every entry rebuilds the data and writes the serial number and status 2 again.
		/// </summary>
		private void tpEmailActivation_Enter(object sender, System.EventArgs e)
		{
			ActionsForEmailActivation();
        }

		private void btnEmailPrev_Click(object sender, System.EventArgs e)
        {
			tcMain.SelectedTab = tpActivationMethod;
		}

		private void btnEmailPrint_Click(object sender, System.EventArgs e)
        {
			PrintEmailActivationInfo();
        }

		private void PrintDocEmailActivationInfo_PrintPage(object sender, 
			System.Drawing.Printing.PrintPageEventArgs e)
		{
			PrintEmailActivationInfoPage(sender, e);
        }

		private void btnEmailRunClient_Click(object sender, System.EventArgs e)
        {
			BInitUtils.RunDefaultEmailClient(m_ActivationEmail, "Request to activate a product", rtbEmailData.Text);
		}

		private void btnEmailExit_Click(object sender, System.EventArgs e)
        {
			CloseCancel();
		}

		private void btnEmailNext_Click(object sender, System.EventArgs e)
        {
			tcMain.SelectedTab = tpEnterActivationKey;
		}


		private void tpEnterActivationKey_Enter(object sender, System.EventArgs e)
		{
			if (!tpEnterActivationKey.ContainsFocus)
			{
				tbActivationAKA0.Focus();
			}
        }

		/// <summary>
		/// Status 2 means the wizard started at key entry, so Back goes to the serial request page
		/// instead of the e-mail page that was never shown.
		/// </summary>
		private void btnActivationPrev_Click(object sender, System.EventArgs e)
        {
			if (m_Status == 2)
			{
				SelectActivationRequest();
			}
			else
			{
				tcMain.SelectedTab = tpEmailActivation;
			}
		}

		private void btnActivationNext_Click(object sender, System.EventArgs e)
        {
			if (ActionsToPreliminaryCheckActivationKey())
			{
				ActionsForManualActivation();
			}
		}

		private void btnActivationExit_Click(object sender, System.EventArgs e)
        {
			CloseCancel();
		}

    
        /// <summary>
        /// Back follows the chosen method: online returns to method choice, e-mail to key entry.
        /// </summary>
        private void btnResultPrev_Click(object sender, System.EventArgs e)
        {
			if (rbMethodInternet.Checked)
			{
				tcMain.SelectedTab = tpActivationMethod;
			}
			else
			{
				tcMain.SelectedTab = tpEnterActivationKey;
			}
        }

		private void btnResultNext_Click(object sender, System.EventArgs e)
        {
			CloseOK();
		}


        /// <summary>
        /// Selecting existing text on entry lets a retyped group replace it instead of pushing past
        /// MaxLength.
        /// </summary>
        private void tbRequestSN0_Enter(object sender, System.EventArgs e)
        {
			if (tbRequestSN0.Text.Length > 0)
			{
				tbRequestSN0.SelectAll();
			}
        }

        /// <summary>
        /// The first box has no previous box to return to on Backspace, so this handler does
        /// nothing.
        /// </summary>
        private void tbRequestSN0_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// A full group of 5 moves focus to the next box, so a serial number can be typed without
        /// pressing Tab.
        /// </summary>
        private void tbRequestSN0_TextChanged(object sender, System.EventArgs e)
        {
			if (tbRequestSN0.Text.Length >= 5)
        	{
				tbRequestSN1.Focus();
			}
        }

        private void tbRequestSN1_Enter(object sender, System.EventArgs e)
        {
			if (tbRequestSN1.Text.Length > 0)
			{
				tbRequestSN1.SelectAll();
			}
        }

        private void tbRequestSN1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			// Backspace in an empty box jumps to the previous box, so deleting can continue across
			// groups.
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbRequestSN1.Text.Length <= 0)
			{
				tbRequestSN0.Focus();
			}
        }

        private void tbRequestSN1_TextChanged(object sender, System.EventArgs e)
        {
			if (tbRequestSN1.Text.Length >= 5)
        	{
				tbRequestSN2.Focus();
			}
        }

        private void tbRequestSN2_Enter(object sender, System.EventArgs e)
        {
			if (tbRequestSN2.Text.Length > 0)
			{
				tbRequestSN2.SelectAll();
			}
        }

        private void tbRequestSN2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbRequestSN2.Text.Length <= 0)
			{
				tbRequestSN1.Focus();
			}
        }

        private void tbRequestSN2_TextChanged(object sender, System.EventArgs e)
        {
			if (tbRequestSN2.Text.Length >= 5)
        	{
				tbRequestSN3.Focus();
			}
        }

        private void tbRequestSN3_Enter(object sender, System.EventArgs e)
        {
			if (tbRequestSN3.Text.Length > 0)
			{
				tbRequestSN3.SelectAll();
			}
        }

        private void tbRequestSN3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbRequestSN3.Text.Length <= 0)
			{
				tbRequestSN2.Focus();
			}
        }

        private void tbRequestSN3_TextChanged(object sender, System.EventArgs e)
        {
			if (tbRequestSN3.Text.Length >= 5)
        	{
				tbRequestSN4.Focus();
			}
        }

        private void tbRequestSN4_Enter(object sender, System.EventArgs e)
        {
			if (tbRequestSN4.Text.Length > 0)
			{
				tbRequestSN4.SelectAll();
			}
        }

        private void tbRequestSN4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbRequestSN4.Text.Length <= 0)
			{
				tbRequestSN3.Focus();
			}
        }

        private void tbRequestSN4_TextChanged(object sender, System.EventArgs e)
        {
			if (tbRequestSN4.Text.Length >= 5)
        	{
				// The last group hands focus to Continue, so pressing Enter or Space submits the
				// serial number.
				btnRequestNext.Focus();
			}
        }


		private void tbActivationAKA0_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKA0.Text.Length > 0)
			{
				tbActivationAKA0.SelectAll();
			}
        }

        /// <summary>
        /// Like the first serial box, the first key box has nothing before it, so this does
        /// nothing.
        /// </summary>
        private void tbActivationAKA0_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        private void tbActivationAKA0_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKA0.Text.Length >= 5)
        	{
				tbActivationAKA1.Focus();
			}
        }

		private void tbActivationAKA1_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKA1.Text.Length > 0)
			{
				tbActivationAKA1.SelectAll();
			}
        }

        private void tbActivationAKA1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKA1.Text.Length <= 0)
			{
				tbActivationAKA0.Focus();
			}
        }

        private void tbActivationAKA1_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKA1.Text.Length >= 5)
        	{
				tbActivationAKA2.Focus();
			}
        }

		private void tbActivationAKA2_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKA2.Text.Length > 0)
			{
				tbActivationAKA2.SelectAll();
			}
        }

        private void tbActivationAKA2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKA2.Text.Length <= 0)
			{
				tbActivationAKA1.Focus();
			}
        }

        private void tbActivationAKA2_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKA2.Text.Length >= 5)
        	{
				tbActivationAKA3.Focus();
			}
        }

		private void tbActivationAKA3_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKA3.Text.Length > 0)
			{
				tbActivationAKA3.SelectAll();
			}
        }

        private void tbActivationAKA3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKA3.Text.Length <= 0)
			{
				tbActivationAKA2.Focus();
			}
        }

        private void tbActivationAKA3_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKA3.Text.Length >= 5)
        	{
				// Filling the last box of a row moves to the first box of the next row, so the 16
				// boxes form one chain from A0 to D3.
				tbActivationAKB0.Focus();
			}
        }


		private void tbActivationAKB0_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKB0.Text.Length > 0)
			{
				tbActivationAKB0.SelectAll();
			}
        }

        private void tbActivationAKB0_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKB0.Text.Length <= 0)
			{
				// Backspace in an empty first box of a row goes back to the last box of the row
				// above.
				tbActivationAKA3.Focus();
			}
        }

        private void tbActivationAKB0_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKB0.Text.Length >= 5)
        	{
				tbActivationAKB1.Focus();
			}
        }

		private void tbActivationAKB1_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKB1.Text.Length > 0)
			{
				tbActivationAKB1.SelectAll();
			}
        }

        private void tbActivationAKB1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKB1.Text.Length <= 0)
			{
				tbActivationAKB0.Focus();
			}
        }

        private void tbActivationAKB1_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKB1.Text.Length >= 5)
        	{
				tbActivationAKB2.Focus();
			}
        }

		private void tbActivationAKB2_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKB2.Text.Length > 0)
			{
				tbActivationAKB2.SelectAll();
			}
        }

        private void tbActivationAKB2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKB2.Text.Length <= 0)
			{
				tbActivationAKB1.Focus();
			}
        }

        private void tbActivationAKB2_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKB2.Text.Length >= 5)
        	{
				tbActivationAKB3.Focus();
			}
        }

		private void tbActivationAKB3_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKB3.Text.Length > 0)
			{
				tbActivationAKB3.SelectAll();
			}
        }

        private void tbActivationAKB3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKB3.Text.Length <= 0)
			{
				tbActivationAKB2.Focus();
			}
        }

        private void tbActivationAKB3_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKB3.Text.Length >= 5)
        	{
				tbActivationAKC0.Focus();
			}
        }


		private void tbActivationAKC0_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKC0.Text.Length > 0)
			{
				tbActivationAKC0.SelectAll();
			}
        }

        private void tbActivationAKC0_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKC0.Text.Length <= 0)
			{
				tbActivationAKB3.Focus();
			}
        }

        private void tbActivationAKC0_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKC0.Text.Length >= 5)
        	{
				tbActivationAKC1.Focus();
			}
        }

		private void tbActivationAKC1_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKC1.Text.Length > 0)
			{
				tbActivationAKC1.SelectAll();
			}
        }

        private void tbActivationAKC1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKC1.Text.Length <= 0)
			{
				tbActivationAKC0.Focus();
			}
        }

        private void tbActivationAKC1_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKC1.Text.Length >= 5)
        	{
				tbActivationAKC2.Focus();
			}
        }

		private void tbActivationAKC2_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKC2.Text.Length > 0)
			{
				tbActivationAKC2.SelectAll();
			}
        }

        private void tbActivationAKC2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKC2.Text.Length <= 0)
			{
				tbActivationAKC1.Focus();
			}
        }

        private void tbActivationAKC2_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKC2.Text.Length >= 5)
        	{
				tbActivationAKC3.Focus();
			}
        }

		private void tbActivationAKC3_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKC3.Text.Length > 0)
			{
				tbActivationAKC3.SelectAll();
			}
        }

        private void tbActivationAKC3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKC3.Text.Length <= 0)
			{
				tbActivationAKC2.Focus();
			}
        }

        private void tbActivationAKC3_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKC3.Text.Length >= 5)
        	{
				tbActivationAKD0.Focus();
			}
        }


		private void tbActivationAKD0_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKD0.Text.Length > 0)
			{
				tbActivationAKD0.SelectAll();
			}
        }

        private void tbActivationAKD0_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKD0.Text.Length <= 0)
			{
				tbActivationAKC3.Focus();
			}
        }

        private void tbActivationAKD0_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKD0.Text.Length >= 5)
        	{
				tbActivationAKD1.Focus();
			}
        }

		private void tbActivationAKD1_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKD1.Text.Length > 0)
			{
				tbActivationAKD1.SelectAll();
			}
        }

        private void tbActivationAKD1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKD1.Text.Length <= 0)
			{
				tbActivationAKD0.Focus();
			}
        }

        private void tbActivationAKD1_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKD1.Text.Length >= 5)
        	{
				tbActivationAKD2.Focus();
			}
        }

		private void tbActivationAKD2_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKD2.Text.Length > 0)
			{
				tbActivationAKD2.SelectAll();
			}
        }

        private void tbActivationAKD2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKD2.Text.Length <= 0)
			{
				tbActivationAKD1.Focus();
			}
        }

        private void tbActivationAKD2_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKD2.Text.Length >= 5)
        	{
				tbActivationAKD3.Focus();
			}
        }

		private void tbActivationAKD3_Enter(object sender, System.EventArgs e)
        {
			if (tbActivationAKD3.Text.Length > 0)
			{
				tbActivationAKD3.SelectAll();
			}
        }

        private void tbActivationAKD3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			if (((int)e.KeyChar == (int)System.Windows.Forms.Keys.Back) 
				&& tbActivationAKD3.Text.Length <= 0)
			{
				tbActivationAKD2.Focus();
			}
        }

        private void tbActivationAKD3_TextChanged(object sender, System.EventArgs e)
        {
			if (tbActivationAKD3.Text.Length >= 5)
        	{
				// The final key box hands focus to Continue, as the serial boxes do.
				btnActivationNext.Focus();
			}
        }

        /// <summary>
        /// Leaving before activation or trial use asks for confirmation with No as the default, and
        /// cancels the close unless Yes is chosen.
        /// </summary>
        private void FrmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			if (m_Status != 5 
				&& m_Status != 7)
			{
				if (MessageBox.Show(this, "The product cannot be used until activation is complete.\n\n" + 
					"Are you sure you want to exit ?", "Activation", MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				{
					e.Cancel = true;
					return;
				}
				// After Yes, the countdown thread is told to stop so it does not keep updating the
				// button of a closing form.
				m_bPenaltyDelayProcessThread = false;
			}
		}

		#endregion Events
    }
}
