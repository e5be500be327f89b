/*
 * Each method packs its arguments into an object array in the order of the SOAP parameters.
 * SoapHttpClientProtocol.Invoke sends them as a document/literal wrapped request and returns the
 * reply's parts: the return value first, then each ref parameter in declaration order. The address
 * is read once, when the proxy is built, so it keeps that address unless Url is set again. Every
 * call reports success only through SrvRes.bOk, and its data travels in the ref parameters.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

// Client proxy of the session data web service (DataServiceStressSweeper.asmx), in the shape of a generated web
// reference. Its address comes from the service description that XMLWebSrvs reads (Form1.WebSrvs).
namespace lanvavik.StressSweeperSvc1
{
	[WebServiceBinding(Name = "DataServiceStressSweeperSoap", Namespace = "http://tempuri.org/")]
	[XmlInclude(typeof(Data_ServiceStressSweeperDB))]
	[DesignerCategory("code")]
	public class DataServiceStressSweeper : SoapHttpClientProtocol
	{
		public DataServiceStressSweeper()
		{
			this.Url = Form1.WebSrvs.DataServiceUrl();
		}

		[SoapDocumentMethod("http://tempuri.org/GetStressSweeperData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes GetStressSweeperData(string SSO, ref Data_ServiceStressSweeperDB Data, int DataID)
		{
			// Data is written into the request as well as read from the reply, because it is a ref
			// parameter. results[1] is the copy the service returns, and it replaces the caller's
			// object.
			object[] results = this.Invoke("GetStressSweeperData", new object[] { SSO, Data, DataID });
			Data = (Data_ServiceStressSweeperDB)results[1];
			return (SrvRes)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetStressSweeperDataArrayByUserID", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes GetStressSweeperDataArrayByUserID(string SSO, ref object[] Data, int UserID)
		{
			// The returned items are Data_ServiceStressSweeperDB objects typed as object, so
			// callers cast each one.
			object[] results = this.Invoke("GetStressSweeperDataArrayByUserID", new object[] { SSO, Data, UserID });
			Data = (object[])results[1];
			return (SrvRes)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/UpdateStressSweeperDataNote", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes UpdateStressSweeperDataNote(string SSO, int DataID, string Note)
		{
			object[] results = this.Invoke("UpdateStressSweeperDataNote", new object[] { SSO, DataID, Note });
			return (SrvRes)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/DeleteStressSweeperData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes DeleteStressSweeperData(string SSO, int DataID)
		{
			object[] results = this.Invoke("DeleteStressSweeperData", new object[] { SSO, DataID });
			return (SrvRes)results[0];
		}
	}

	[XmlType(Namespace = "http://tempuri.org/")]
	public class SrvRes
	{
		/// <summary>
		/// This is a separate type from UserSvs1.SrvRes, even though both have the same XML shape.
		/// </summary>
		public bool bOk;
	}

	// Parameters, RR and Ticks hold little-endian float, Int16 and Int32 arrays (DataService reads them so).
	[XmlType(Namespace = "http://tempuri.org/")]
	public class Data_ServiceStressSweeperDB
	{
		public int Data_ServiceStressSweeperID;
		public DateTime DateCreated;
		public string Note;
		public float QualityIndex;
		/// <summary>
		/// With base64Binary the serializer writes the bytes as base64 text. For example, the four
		/// bytes 00 00 80 3F in Parameters read back as the float 1.0.
		/// </summary>
		[XmlElement(DataType = "base64Binary")] public byte[] Parameters;
		[XmlElement(DataType = "base64Binary")] public byte[] RR;
		[XmlElement(DataType = "base64Binary")] public byte[] Ticks;
	}
}
