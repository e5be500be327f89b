/*
 * Client proxy for three SOAP calls of the activation service. Each method passes its arguments to
 * SoapHttpClientProtocol.Invoke, which returns an array holding the response's return value first
 * and then its out or ref values in declared order. Every call returns a SrvRes, and the second
 * element becomes the method's out or ref parameter. XmlInclude registers DeviceDictDB so that the
 * untyped items GetDeviceDictData returns can be read into that type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


// SOAP proxy of the activation service, as a web reference generates it. Its address is not fixed:
// the wizard takes it from the lookup file (MainServiceURL).
namespace Com.ProdReg.BInit.WebRef_ActivationService
{
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[WebServiceBinding(Name="ActivationServiceSoap", Namespace="http://tempuri.org/")]
	[XmlInclude(typeof(DeviceDictDB))]
	public class ActivationService: System.Web.Services.Protocols.SoapHttpClientProtocol
	{
		public ActivationService()
		{
		}

		/// <summary>
		/// Document, literal, wrapped style: the request element is named after the method and
		/// holds one child element per parameter.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/ActivateSerial", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public SrvRes ActivateSerial(string serialNumber, string hdwCode, string contactEmail, ref string activationKey)
		{
			// activationKey is a ref parameter, so its current value is sent too. The value in the
			// reply then replaces it.
			object[] results = this.Invoke("ActivateSerial", new object[] {serialNumber, hdwCode, contactEmail, activationKey});
			activationKey = ((string)(results[1]));
			return ((SrvRes)(results[0]));
		}

		[SoapDocumentMethod("http://tempuri.org/GetDeviceDictData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public SrvRes GetDeviceDictData(string serialNumber, out object[] dictData)
		{
			object[] results = this.Invoke("GetDeviceDictData", new object[] {serialNumber});
			// The items are declared as object. The XmlInclude on the class lets them deserialize
			// as DeviceDictDB.
			dictData = ((object[])(results[1]));
			return ((SrvRes)(results[0]));
		}

		[SoapDocumentMethod("http://tempuri.org/GetDeviceCodes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public SrvRes GetDeviceCodes(string serialNumber, out string[] devices)
		{
			object[] results = this.Invoke("GetDeviceCodes", new object[] {serialNumber});
			devices = ((string[])(results[1]));
			return ((SrvRes)(results[0]));
		}
	}


	[Serializable()]
	[XmlType(Namespace="http://tempuri.org/")]
	public class SrvRes
	{
		/// <summary>
		/// The public fields map to XML elements of the same names in the response.
		/// </summary>
		public bool bOk;
		public string ErrMessage;
		public string ErrOriginalExceptionMessage;
	}


	[Serializable()]
	[XmlType(Namespace="http://tempuri.org/")]
	public class DeviceDictDB
	{
		public int PrivateDeviceIdentifier;
		public string PrivateDeviceName;
	}
}
