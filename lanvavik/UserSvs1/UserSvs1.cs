/*
 * Each call pairs a SOAP action with an object array of arguments. Invoke returns the reply's
 * parts: element 0 is the SrvRes status, and any later elements are the ref parameters in order,
 * which the method writes back to its caller. The constructor takes its address from Form1.WebSrvs
 * once, so the proxy keeps that address unless Url is set again. Users and permissions come back
 * as object arrays whose items are the UserDB and UserPermissionDB classes below.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

// Client proxy of the user web service (UserService.asmx), in the shape of a generated web reference.
// Its address comes from the service description that XMLWebSrvs reads (Form1.WebSrvs).
namespace lanvavik.UserSvs1
{
	[WebServiceBinding(Name = "UserServiceSoap", Namespace = "http://tempuri.org/")]
	[XmlInclude(typeof(UserDB))]
	[XmlInclude(typeof(UserPermissionDB))]
	[DesignerCategory("code")]
	public class UserService : SoapHttpClientProtocol
	{
		public UserService()
		{
			this.Url = Form1.WebSrvs.UserServiceUrl();
		}

		[SoapDocumentMethod("http://tempuri.org/GetUser", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes GetUser(string SSO, ref UserDB User, int UserID)
		{
			// User is sent with the request and then replaced by results[1], the record the
			// service returns.
			object[] results = this.Invoke("GetUser", new object[] { SSO, User, UserID });
			User = (UserDB)results[1];
			return (SrvRes)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetUserPermissions", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes GetUserPermissions(string SSO, ref object[] Permissions, int UserID)
		{
			// Permissions is sent and received. Each returned item is a UserPermissionDB naming
			// one module through its AppModuleID.
			object[] results = this.Invoke("GetUserPermissions", new object[] { SSO, Permissions, UserID });
			Permissions = (object[])results[1];
			return (SrvRes)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/SaveAppModuleUserSettings", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes SaveAppModuleUserSettings(string SSO, [XmlElement(DataType = "base64Binary")] byte[] Settings, int UserID, int AppModuleID)
		{
			// Settings goes out as base64 text because of its base64Binary attribute. AppModuleID
			// says which module the settings belong to.
			object[] results = this.Invoke("SaveAppModuleUserSettings", new object[] { SSO, Settings, UserID, AppModuleID });
			return (SrvRes)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetUsersByPhysicianTag", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes GetUsersByPhysicianTag(string SSO, ref object[] Users, string Tag)
		{
			// Users is replaced by the returned array, whose items are UserDB objects listed under
			// Tag.
			object[] results = this.Invoke("GetUsersByPhysicianTag", new object[] { SSO, Users, Tag });
			Users = (object[])results[1];
			return (SrvRes)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/RegisterPhysicianTag", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SrvRes RegisterPhysicianTag(string SSO, ref string Tag, string FirstName, string LastName)
		{
			// Tag goes out with the request and is then replaced by results[1], the tag the
			// service hands back.
			object[] results = this.Invoke("RegisterPhysicianTag", new object[] { SSO, Tag, FirstName, LastName });
			Tag = (string)results[1];
			return (SrvRes)results[0];
		}
	}

	[XmlType(Namespace = "http://tempuri.org/")]
	public class SrvRes
	{
		/// <summary>
		/// bOk is the only status field. This type is distinct from StressSweeperSvc1.SrvRes.
		/// </summary>
		public bool bOk;
	}

	[XmlType(Namespace = "http://tempuri.org/")]
	public class UserDB
	{
		public int UserID;
		public string PublicNickname;
		public string FirstName;
		public string LastName;
		/// <summary>
		/// DOB, DateCreated and DateUpdated travel as xsd:dateTime text.
		/// </summary>
		public DateTime DOB;
		public bool Gender;
		public DateTime DateCreated;
		public DateTime DateUpdated;
		public string UserPassword;
	}

	[XmlType(Namespace = "http://tempuri.org/")]
	public class UserPermissionDB
	{
		public int AppModuleID;
	}
}
