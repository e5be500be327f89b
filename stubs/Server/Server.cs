// STAND-IN: not the real services. One small local HTTP server on 127.0.0.1 that answers what the
// trainer and its activation wizard ask of the outside web services, so that runs and tests need no
// outside host (the program reaches it through the addresses in its App.config):
//   GET  .../rmd_ssp.xml                     service description (AuthenticationURL, DataServiceURL, UserURL)
//   GET  any other .../*.xml                 activation lookup (MainServiceURL)
//   POST /Services/UserService.asmx          SOAP: GetUser, GetUserPermissions, SaveAppModuleUserSettings,
//                                            GetUsersByPhysicianTag, RegisterPhysicianTag
//   POST /Services/DataServiceStressSweeper.asmx  SOAP: GetStressSweeperData, GetStressSweeperDataArrayByUserID,
//                                            UpdateStressSweeperDataNote, DeleteStressSweeperData
//   POST /Services/ActivationService.asmx    SOAP: ActivateSerial, GetDeviceDictData, GetDeviceCodes - always refused
//   POST /v3/mail/send                       SendGrid's mail send: each accepted mail is kept in mail/NNNN/
//                                            (message.json and its attachments), nothing is delivered
// Users, sessions and the tags it issues live in its own store, DATA/store.xml (read on every request,
// so a test may write users and sessions there). Usage: Server.exe [port] [data folder]
// (defaults 8642 and ServerData beside the program); it prints "listening <url>" when ready.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace StandInServer
{
	public class TagRec
	{
		[XmlAttribute] public string Tag;
		[XmlAttribute] public string FirstName;
		[XmlAttribute] public string LastName;
	}

	public class UserRec
	{
		public int UserID;
		public string Tag;              // the physician's tag the user gave in his own app
		public string PublicNickname;
		public string FirstName;
		public string LastName;
		public DateTime DOB;
		public bool Gender;
		public DateTime DateCreated;
		public DateTime DateUpdated;
		public string UserPassword;
		[XmlElement("AppModuleID")] public List<int> Permissions = new List<int>();
		public byte[] Settings;
	}

	public class SessionRec
	{
		public int DataID;
		public int UserID;
		public DateTime DateCreated;
		public string Note;
		public float QualityIndex;
		public byte[] Parameters;       // little-endian floats
		public byte[] RR;               // little-endian Int16
		public byte[] Ticks;            // little-endian Int32
	}

	[XmlRoot("Store")]
	public class Store
	{
		[XmlElement("Tag")] public List<TagRec> Tags = new List<TagRec>();
		[XmlElement("User")] public List<UserRec> Users = new List<UserRec>();
		[XmlElement("Session")] public List<SessionRec> Sessions = new List<SessionRec>();
	}

	public static class Program
	{
		const string Tns = "http://tempuri.org/";
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		static string DataDir;
		static readonly object Lock = new object();
		static readonly Random Rnd = new Random();

		public static int Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
			DataDir = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData"));
			Directory.CreateDirectory(DataDir);
			string prefix = "http://127.0.0.1:" + port + "/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("listening " + prefix);
			Console.Out.Flush();
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try
				{
					lock (Lock)
						Handle(ctx);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
					try { Reply(ctx, 500, "text/plain", e.Message); } catch { }
				}
			}
		}

		static void Handle(HttpListenerContext ctx)
		{
			HttpListenerRequest req = ctx.Request;
			string path = req.Url.AbsolutePath;
			string self = "http://127.0.0.1:" + req.Url.Port;
			Console.WriteLine(req.HttpMethod + " " + path);
			if (req.HttpMethod == "GET" && path.EndsWith("rmd_ssp.xml", StringComparison.OrdinalIgnoreCase))
			{
				Reply(ctx, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<rmd>" +
					"<AuthenticationURL>" + self + "/Services/SystemService.asmx</AuthenticationURL>" +
					"<DataServiceURL>" + self + "/Services/DataServiceStressSweeper.asmx</DataServiceURL>" +
					"<UserURL>" + self + "/Services/UserService.asmx</UserURL></rmd>");
				return;
			}
			if (req.HttpMethod == "GET" && path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
			{
				Reply(ctx, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<lookup>" +
					"<MainServiceURL>" + self + "/Services/ActivationService.asmx</MainServiceURL></lookup>");
				return;
			}
			if (req.HttpMethod == "POST" && path == "/v3/mail/send")
			{
				MailSend(ctx);
				return;
			}
			if (req.HttpMethod == "POST" && path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
			{
				Soap(ctx, Path.GetFileNameWithoutExtension(path));
				return;
			}
			Reply(ctx, 404, "text/plain", "not found");
		}

		static void Reply(HttpListenerContext ctx, int status, string type, string body)
		{
			byte[] b = Encoding.UTF8.GetBytes(body);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = type + "; charset=utf-8";
			ctx.Response.ContentLength64 = b.Length;
			ctx.Response.OutputStream.Write(b, 0, b.Length);
			ctx.Response.OutputStream.Close();
		}

		//---- store

		static string StoreFile { get { return Path.Combine(DataDir, "store.xml"); } }

		static Store Load()
		{
			if (!File.Exists(StoreFile))
				return new Store();
			using (FileStream fs = File.OpenRead(StoreFile))
				return (Store)new XmlSerializer(typeof(Store)).Deserialize(fs);
		}

		static void Save(Store s)
		{
			using (FileStream fs = File.Create(StoreFile))
				new XmlSerializer(typeof(Store)).Serialize(fs, s);
		}

		//---- SOAP services

		static void Soap(HttpListenerContext ctx, string service)
		{
			XmlDocument doc = new XmlDocument();
			using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
				doc.LoadXml(r.ReadToEnd());
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("soap", SoapNs);
			XmlElement call = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
			string method = call.LocalName;
			Dictionary<string, string> p = new Dictionary<string, string>();
			foreach (XmlNode n in call.ChildNodes)
				if (n is XmlElement)
					p[n.LocalName] = n.InnerText;
			// The services answer only a signed-in caller.
			bool signedIn = p.ContainsKey("SSO") && p["SSO"].Length > 0;

			StringBuilder outp = new StringBuilder();
			bool ok = false;
			string err = "";
			Store s = Load();
			switch (service + "." + method)
			{
				case "UserService.GetUser":
				{
					UserRec u = signedIn ? s.Users.FirstOrDefault(x => x.UserID == Int(p, "UserID")) : null;
					ok = u != null;
					if (ok) outp.Append(User("User", u, false));
					break;
				}
				case "UserService.GetUserPermissions":
				{
					UserRec u = signedIn ? s.Users.FirstOrDefault(x => x.UserID == Int(p, "UserID")) : null;
					ok = u != null;
					outp.Append("<Permissions>");
					if (ok)
						foreach (int m in u.Permissions)
							outp.Append("<anyType xsi:type=\"UserPermissionDB\"><AppModuleID>" + m + "</AppModuleID></anyType>");
					outp.Append("</Permissions>");
					break;
				}
				case "UserService.SaveAppModuleUserSettings":
				{
					UserRec u = signedIn ? s.Users.FirstOrDefault(x => x.UserID == Int(p, "UserID")) : null;
					ok = u != null && u.Permissions.Contains(Int(p, "AppModuleID"));
					if (ok)
					{
						u.Settings = Convert.FromBase64String(Str(p, "Settings"));
						Save(s);
					}
					break;
				}
				case "UserService.GetUsersByPhysicianTag":
				{
					string tag = Str(p, "Tag");
					// Only a tag this service issued names a physician.
					ok = signedIn && s.Tags.Any(t => t.Tag == tag);
					outp.Append("<Users>");
					if (ok)
						foreach (UserRec u in s.Users.Where(x => x.Tag == tag).OrderBy(x => x.UserID))
							outp.Append(User("anyType", u, true));
					outp.Append("</Users>");
					break;
				}
				case "UserService.RegisterPhysicianTag":
				{
					string tag = "";
					if (signedIn)
					{
						do
							tag = string.Format("{0:X4}-{1:X4}-{2:X4}", Rnd.Next(0x10000), Rnd.Next(0x10000), Rnd.Next(0x10000));
						while (s.Tags.Any(t => t.Tag == tag));
						s.Tags.Add(new TagRec { Tag = tag, FirstName = Str(p, "FirstName"), LastName = Str(p, "LastName") });
						Save(s);
						ok = true;
					}
					outp.Append("<Tag>" + Esc(tag) + "</Tag>");
					break;
				}
				case "DataServiceStressSweeper.GetStressSweeperData":
				{
					SessionRec d = signedIn ? s.Sessions.FirstOrDefault(x => x.DataID == Int(p, "DataID")) : null;
					ok = d != null;
					if (ok) outp.Append(Data("Data", d, false));
					break;
				}
				case "DataServiceStressSweeper.GetStressSweeperDataArrayByUserID":
				{
					ok = signedIn && s.Users.Any(x => x.UserID == Int(p, "UserID"));
					outp.Append("<Data>");
					if (ok)
						foreach (SessionRec d in s.Sessions.Where(x => x.UserID == Int(p, "UserID")).OrderBy(x => x.DateCreated))
							outp.Append(Data("anyType", d, true));
					outp.Append("</Data>");
					break;
				}
				case "DataServiceStressSweeper.UpdateStressSweeperDataNote":
				{
					SessionRec d = signedIn ? s.Sessions.FirstOrDefault(x => x.DataID == Int(p, "DataID")) : null;
					ok = d != null;
					if (ok)
					{
						d.Note = Str(p, "Note");
						Save(s);
					}
					break;
				}
				case "DataServiceStressSweeper.DeleteStressSweeperData":
				{
					ok = signedIn && s.Sessions.RemoveAll(x => x.DataID == Int(p, "DataID")) > 0;
					if (ok) Save(s);
					break;
				}
				case "ActivationService.ActivateSerial":
					// Activation is never granted here: there is no key to give.
					err = "The serial number " + Str(p, "serialNumber") + " cannot be activated online.";
					outp.Append("<activationKey />");
					break;
				case "ActivationService.GetDeviceDictData":
					err = "No devices are registered for this serial number.";
					outp.Append("<dictData />");
					break;
				case "ActivationService.GetDeviceCodes":
					err = "No devices are registered for this serial number.";
					outp.Append("<devices />");
					break;
				default:
					Reply(ctx, 500, "text/xml", Envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown method " +
						Esc(service + "." + method) + "</faultstring></soap:Fault>"));
					return;
			}
			if (!ok && err.Length == 0 && !signedIn)
				err = "Not signed in.";
			string result = "<" + method + "Result><bOk>" + (ok ? "true" : "false") + "</bOk>" +
				(service == "ActivationService" ? "<ErrMessage>" + Esc(err) + "</ErrMessage><ErrOriginalExceptionMessage />" : "") +
				"</" + method + "Result>";
			Reply(ctx, 200, "text/xml", Envelope("<" + method + "Response xmlns=\"" + Tns + "\">" + result + outp + "</" + method + "Response>"));
		}

		static string Envelope(string body)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs +
				"\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" +
				body + "</soap:Body></soap:Envelope>";
		}

		static string User(string element, UserRec u, bool typed)
		{
			return "<" + element + (typed ? " xsi:type=\"UserDB\"" : "") + ">" +
				"<UserID>" + u.UserID + "</UserID>" +
				"<PublicNickname>" + Esc(u.PublicNickname) + "</PublicNickname>" +
				"<FirstName>" + Esc(u.FirstName) + "</FirstName>" +
				"<LastName>" + Esc(u.LastName) + "</LastName>" +
				"<DOB>" + Date(u.DOB) + "</DOB>" +
				"<Gender>" + (u.Gender ? "true" : "false") + "</Gender>" +
				"<DateCreated>" + Date(u.DateCreated) + "</DateCreated>" +
				"<DateUpdated>" + Date(u.DateUpdated) + "</DateUpdated>" +
				"<UserPassword>" + Esc(u.UserPassword) + "</UserPassword>" +
				"</" + element + ">";
		}

		static string Data(string element, SessionRec d, bool typed)
		{
			return "<" + element + (typed ? " xsi:type=\"Data_ServiceStressSweeperDB\"" : "") + ">" +
				"<Data_ServiceStressSweeperID>" + d.DataID + "</Data_ServiceStressSweeperID>" +
				"<DateCreated>" + Date(d.DateCreated) + "</DateCreated>" +
				"<Note>" + Esc(d.Note) + "</Note>" +
				"<QualityIndex>" + d.QualityIndex.ToString("R", CultureInfo.InvariantCulture) + "</QualityIndex>" +
				"<Parameters>" + B64(d.Parameters) + "</Parameters>" +
				"<RR>" + B64(d.RR) + "</RR>" +
				"<Ticks>" + B64(d.Ticks) + "</Ticks>" +
				"</" + element + ">";
		}

		static string B64(byte[] b) { return b == null ? "" : Convert.ToBase64String(b); }
		static string Date(DateTime d) { return XmlConvert.ToString(d, XmlDateTimeSerializationMode.Unspecified); }
		static string Esc(string s) { return s == null ? "" : System.Security.SecurityElement.Escape(s); }
		static string Str(Dictionary<string, string> p, string k) { return p.ContainsKey(k) ? p[k] : ""; }
		static int Int(Dictionary<string, string> p, string k)
		{
			int v;
			return int.TryParse(Str(p, k), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : -1;
		}

		//---- SendGrid v3 mail send

		static void MailSend(HttpListenerContext ctx)
		{
			string auth = ctx.Request.Headers["Authorization"] ?? "";
			// Any non-empty bearer token is accepted here. The real SendGrid v3 API checks the key
			// and answers 401 for one it does not recognise.
			if (!auth.StartsWith("Bearer ") || auth.Substring(7).Trim().Length == 0)
			{
				Reply(ctx, 401, "application/json", "{\"errors\":[{\"field\":null,\"message\":\"authorization required\"}]}");
				return;
			}
			string json;
			using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
				json = r.ReadToEnd();
			JavaScriptSerializer js = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
			Dictionary<string, object> msg = js.Deserialize<Dictionary<string, object>>(json);

			// As the real service: every personalization needs at least one valid recipient, and the
			// mail a sender and a subject.
			string bad = null;
			ArrayList pers = msg.ContainsKey("personalizations") ? msg["personalizations"] as ArrayList : null;
			if (pers == null || pers.Count == 0)
				bad = "The personalizations field is required and must have at least one personalization.";
			else
				foreach (Dictionary<string, object> per in pers)
				{
					ArrayList to = per.ContainsKey("to") ? per["to"] as ArrayList : null;
					if (to == null || to.Count == 0)
						bad = "The to array is required for all personalization objects.";
					else
						foreach (Dictionary<string, object> a in to)
							if (!ValidAddress(a.ContainsKey("email") ? a["email"] as string : null))
								bad = "Does not contain a valid address.";
				}
			Dictionary<string, object> from = msg.ContainsKey("from") ? msg["from"] as Dictionary<string, object> : null;
			if (bad == null && (from == null || !ValidAddress(from.ContainsKey("email") ? from["email"] as string : null)))
				bad = "The from object must be provided for every email send.";
			// This check requires a top-level subject. The real SendGrid v3 API also accepts a
			// subject given inside each personalization instead.
			if (bad == null && !(msg.ContainsKey("subject") && msg["subject"] is string && ((string)msg["subject"]).Length > 0))
				bad = "The subject is required.";
			if (bad != null)
			{
				Reply(ctx, 400, "application/json", "{\"errors\":[{\"message\":" + js.Serialize(bad) + "}]}");
				return;
			}

			string mailRoot = Path.Combine(DataDir, "mail");
			Directory.CreateDirectory(mailRoot);
			int n = Directory.GetDirectories(mailRoot).Length + 1;
			string dir = Path.Combine(mailRoot, n.ToString("0000"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "message.json"), json);
			if (msg.ContainsKey("attachments") && msg["attachments"] is ArrayList)
				foreach (Dictionary<string, object> att in (ArrayList)msg["attachments"])
					File.WriteAllBytes(Path.Combine(dir, Path.GetFileName((string)att["filename"])), Convert.FromBase64String((string)att["content"]));
			ctx.Response.Headers["X-Message-Id"] = "standin-" + n;
			Reply(ctx, 202, "text/plain", "");
		}

		static bool ValidAddress(string a)
		{
			if (a == null) return false;
			int at = a.IndexOf('@');
			return at > 0 && at == a.LastIndexOf('@') && a.IndexOf('.', at) > at + 1 && !a.EndsWith(".") && a.IndexOf(' ') < 0;
		}
	}
}
