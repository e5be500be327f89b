/*
 * Supplies web service endpoint URLs, loading overrides from an XML document at the configured
 * XMLUrl. Each URL getter calls GetProperties while the static bDataOk is false; on success the
 * fields get the text of the first matching element.
 */
using System.Windows.Forms;

using System.Xml;
using System.Configuration;

namespace lanvavik
{
public class XMLWebSrvs
{
	public static XmlDocument RMDDoc = new XmlDocument();
    /// <summary>
    /// Static and shared by every instance; it becomes true only when all three elements were
    /// found.
    /// </summary>
    public static bool bDataOk = false;
	public static string XMLUrl = ConfigurationManager.AppSettings["XMLUrl"];

	string m_UserServiceUrl = "http://service-hub.example/Services/UserService.asmx";
	string m_DataServiceUrl = "http://service-hub.example/Services/DataServiceStressSweeper.asmx";
	string m_AutenticationUrl = "http://service-hub.example/Services/SystemService.asmx";
	
	public XMLWebSrvs()
	{
        LogFile.Append("Start XWS");
	}
	bool GetProperties()
	{
        try
		{
            LogFile.Append("Start XWS GP");
            using (XmlReader reader = XmlReader.Create(XMLUrl, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                RMDDoc.Load(reader);
			// &= leaves bDataOk false if any element is missing, so the next getter call reloads
			// the document.
			bDataOk = GetNodeText(RMDDoc, "AuthenticationURL", ref m_AutenticationUrl);
			bDataOk &= GetNodeText(RMDDoc, "DataServiceURL", ref m_DataServiceUrl);
            bDataOk &= GetNodeText(RMDDoc, "UserURL", ref m_UserServiceUrl);
            return true;

        }
        catch { }
		return false;
	}
	static bool GetNodeText(XmlDocument Doc, string NodeName,ref string Ret)
	{
        LogFile.Append("Start XWS GNT");
		try
		{
            // The first element with the name wins; if none matches, Ret keeps its prior value.
            foreach (XmlNode nd in Doc.GetElementsByTagName(NodeName))
                if (nd != null)
                {
					Ret = nd.InnerText;
					return true;
				}
		}
		catch{}
		return false;
	}
	public string UserServiceUrl()
	{
		if(!bDataOk) GetProperties();
        return (m_UserServiceUrl);
	}
	
	public string DataServiceUrl()
	{
		if(!bDataOk) GetProperties();
		return (m_DataServiceUrl);
	}

	public string AutenticationUrl()
	{
		if(!bDataOk) GetProperties();
		return (m_AutenticationUrl);
	}
}
}
