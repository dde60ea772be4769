// Client of the integrator's e-Fatura SOAP web service, in the form a service reference gives
// it: the service contract, its ClientBase client, and the request, response and data types.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace PrivaRex.SFaturaEDM
{
    /// <summary>
    /// XmlSerializerFormat makes WCF serialize every message with XmlSerializer, so the Xml
    /// attributes and the Specified flags on the types below decide the wire XML. No Namespace is
    /// given, so the contract uses the WCF default namespace, and each SOAP action is that
    /// namespace, the interface name and the operation name joined by slashes.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface EFaturaEDMPort
    {
        /// <summary>
        /// Each operation takes and returns a MessageContract type. With the default wrapping, the
        /// body is one element named after the message class, holding one child per
        /// MessageBodyMember.
        /// </summary>
        [OperationContract]
        LoginResponse Login(LoginRequest request);

        [OperationContract]
        LogoutResponse Logout(LogoutRequest request);

        [OperationContract]
        GetInvoiceResponse GetInvoice(GetInvoiceRequest request);

        [OperationContract]
        SendInvoiceResponseWithServerSignResponse SendInvoiceResponseWithServerSign(SendInvoiceResponseWithServerSignRequest request);

        [OperationContract]
        MarkInvoiceResponse MarkInvoice(MarkInvoiceRequest request);

        [OperationContract]
        CheckCounterResponse CheckCounter(CheckCounterRequest request);

        [OperationContract]
        CheckUserResponse CheckUser(CheckUserRequest request);
    }

    /// <summary>
    /// The service's address is PRIVAREX_EDM_URL (the stand-in's on localhost when unset)
    /// followed by EFaturaEDM.
    /// </summary>
    public class EFaturaEDMPortClient : ClientBase<EFaturaEDMPort>
    {
        /// <summary>
        /// BasicHttpBinding sends SOAP 1.1 over plain HTTP. EFaturaEDM is appended directly to the
        /// environment value, so that value must end with a slash: a base ending in edm/ gives
        /// edm/EFaturaEDM, while one ending in edm gives edmEFaturaEDM.
        /// </summary>
        public EFaturaEDMPortClient()
            : base(new BasicHttpBinding(), new EndpointAddress((Environment.GetEnvironmentVariable("PRIVAREX_EDM_URL") ?? "http://localhost:8085/") + "EFaturaEDM"))
        {
        }

        /// <summary>
        /// ClientBase opens the channel on the first call, and a SOAP fault returned by the service
        /// is thrown to the caller as a FaultException.
        /// </summary>
        public LoginResponse Login(LoginRequest request) => Channel.Login(request);

        public LogoutResponse Logout(LogoutRequest request) => Channel.Logout(request);

        /// <summary>
        /// Unlike the other wrappers, this one returns the INVOICE array rather than the response.
        /// It swaps a null array, meaning no INVOICE elements came back, for an empty one, so
        /// callers can enumerate without a null check.
        /// </summary>
        public INVOICE[] GetInvoice(GetInvoiceRequest request) => Channel.GetInvoice(request).INVOICE ?? new INVOICE[0];

        public SendInvoiceResponseWithServerSignResponse SendInvoiceResponseWithServerSign(SendInvoiceResponseWithServerSignRequest request) => Channel.SendInvoiceResponseWithServerSign(request);

        public MarkInvoiceResponse MarkInvoice(MarkInvoiceRequest request) => Channel.MarkInvoice(request);

        public CheckCounterResponse CheckCounter(CheckCounterRequest request) => Channel.CheckCounter(request);

        /// <summary>
        /// Likewise returns the USER array itself, empty rather than null when no user came back.
        /// </summary>
        public GIBUSER[] CheckUser(CheckUserRequest request) => Channel.CheckUser(request).USER ?? new GIBUSER[0];
    }

    /// <summary>
    /// Every request carries this header. An ACTION_DATESpecified left false keeps ACTION_DATE out
    /// of the XML, and properties left null are omitted as well.
    /// </summary>
    public class REQUEST_HEADERType
    {
        public string SESSION_ID { get; set; }
        public string CLIENT_TXN_ID { get; set; }
        public DateTime ACTION_DATE { get; set; }
        [XmlIgnore]
        public bool ACTION_DATESpecified { get; set; }
        public string REASON { get; set; }
        public string APPLICATION_NAME { get; set; }
        public string HOSTNAME { get; set; }
        public string CHANNEL_NAME { get; set; }
        public string COMPRESSED { get; set; }
    }

    [MessageContract]
    public class LoginRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        public string USER_NAME { get; set; }
        [MessageBodyMember]
        public string PASSWORD { get; set; }
    }

    [MessageContract]
    public class LoginResponse
    {
        [MessageBodyMember]
        public string SESSION_ID { get; set; }
    }

    [MessageContract]
    public class LogoutRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
    }

    [MessageContract]
    public class LogoutResponse
    {
    }

    /// <summary>
    /// ALL is the only member and is written by its name; because its value is 0, a request that
    /// never sets the content type still sends ALL.
    /// </summary>
    public enum INVOICE_CONTENT_TYPE
    {
        ALL
    }

    public class GetInvoiceRequestINVOICE_SEARCH_KEY
    {
        /// <summary>
        /// The two creation dates are written only when their Specified flag is true, so setting a
        /// date without setting its flag sends nothing.
        /// </summary>
        public DateTime CR_START_DATE { get; set; }
        [XmlIgnore]
        public bool CR_START_DATESpecified { get; set; }
        public DateTime CR_END_DATE { get; set; }
        [XmlIgnore]
        public bool CR_END_DATESpecified { get; set; }
        public string ID { get; set; }
        public string UUID { get; set; }
        public string SENDER { get; set; }
        public string RECEIVER { get; set; }
        public string CONNECTORSTATUSDESCRIPTION { get; set; }
        public string DIRECTION { get; set; }
    }

    [MessageContract]
    public class GetInvoiceRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        public GetInvoiceRequestINVOICE_SEARCH_KEY INVOICE_SEARCH_KEY { get; set; }
        [MessageBodyMember]
        public string HEADER_ONLY { get; set; }
        [MessageBodyMember]
        public INVOICE_CONTENT_TYPE INVOICE_CONTENT_TYPE { get; set; }
    }

    [MessageContract]
    public class GetInvoiceResponse
    {
        /// <summary>
        /// XmlElement on the array puts each invoice straight into the body as its own INVOICE
        /// element, with no wrapping list element.
        /// </summary>
        [MessageBodyMember]
        [XmlElement("INVOICE")]
        public INVOICE[] INVOICE { get; set; }
    }

    public class base64Binary
    {
        /// <summary>
        /// XmlText on a byte[] writes the bytes as base64 text inside the CONTENT element and
        /// decodes them back when reading.
        /// </summary>
        [XmlText]
        public byte[] Value { get; set; }
    }

    public class INVOICE
    {
        public INVOICEHEADER HEADER { get; set; }
        public base64Binary CONTENT { get; set; }
        public string ID { get; set; }
        public string UUID { get; set; }
    }

    public class INVOICEHEADERINTERNETSALESDETAILS
    {
    }

    /// <summary>
    /// Properties without a Specified companion, such as EARCHIVE_REPORT_SENDDATE and the bools
    /// EARCHIVE, INTERNETSALES and MARKED, are always written, as DateTime.MinValue or false when
    /// unset. ISSUE_DATE, CDATE, GIB_STATUS_CODE and EXPORT_GTB_FIILI_IHRACAT_TARIHI are written
    /// only when their Specified flag is true.
    /// </summary>
    public class INVOICEHEADER
    {
        public string SENDER { get; set; }
        public string RECEIVER { get; set; }
        public string SUPPLIER { get; set; }
        public string CUSTOMER { get; set; }
        public DateTime ISSUE_DATE { get; set; }
        [XmlIgnore]
        public bool ISSUE_DATESpecified { get; set; }
        public string FROM { get; set; }
        public string TO { get; set; }
        public string PROFILEID { get; set; }
        public string STATUS { get; set; }
        public string STATUS_DESCRIPTION { get; set; }
        public int GIB_STATUS_CODE { get; set; }
        [XmlIgnore]
        public bool GIB_STATUS_CODESpecified { get; set; }
        public string GIB_STATUS_DESCRIPTION { get; set; }
        public string RESPONSE_CODE { get; set; }
        public string RESPONSE_DESCRIPTION { get; set; }
        public DateTime CDATE { get; set; }
        [XmlIgnore]
        public bool CDATESpecified { get; set; }
        public string ENVELOPE_IDENTIFIER { get; set; }
        public string INVOICESERIAL_REQUESTED { get; set; }
        public string INVOICE_TYPE { get; set; }
        public string INVOICE_SEND_TYPE { get; set; }
        public string ERP_REFERENCE { get; set; }
        public string DIRECTION { get; set; }
        public bool EARCHIVE { get; set; }
        public string CANCEL_EARCHIVE_REPORT_UUID { get; set; }
        public string CANCEL_EARCHIVE_REPORT_STATUS { get; set; }
        public string CANCEL_EARCHIVE_REPORT_STATUSDESC { get; set; }
        public DateTime EARCHIVE_REPORT_SENDDATE { get; set; }
        public string EARCHIVE_REPORT_UUID { get; set; }
        public string EARCHIVE_REPORT_STATUS { get; set; }
        public string EARCHIVE_REPORT_STATUSDESC { get; set; }
        public DateTime EXPORT_GTB_FIILI_IHRACAT_TARIHI { get; set; }
        [XmlIgnore]
        public bool EXPORT_GTB_FIILI_IHRACAT_TARIHISpecified { get; set; }
        public string EXPORT_GTB_REFNO { get; set; }
        public string EXPORT_GTB_GCB_TESCILNO { get; set; }
        public bool INTERNETSALES { get; set; }
        public bool MARKED { get; set; }
        public string MOBILE { get; set; }
    }

    [MessageContract]
    public class SendInvoiceResponseWithServerSignRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        [XmlElement("INVOICE")]
        public INVOICE[] INVOICE { get; set; }
        [MessageBodyMember]
        public string STATUS { get; set; }
        /// <summary>
        /// Each string becomes its own DESCRIPTION element, in array order, and CREATERETURNINVOICE
        /// is written the same way with one element per bool.
        /// </summary>
        [MessageBodyMember]
        [XmlElement("DESCRIPTION")]
        public string[] DESCRIPTION { get; set; }
        [MessageBodyMember]
        [XmlElement("CREATERETURNINVOICE")]
        public bool[] CREATERETURNINVOICE { get; set; }
    }

    [MessageContract]
    public class SendInvoiceResponseWithServerSignResponse
    {
    }

    public enum MarkInvoiceRequestMARKValue
    {
        READ,
        UNREAD
    }

    /// <summary>
    /// The value travels as an attribute of MARK, and valueSpecified defaults to false, which keeps
    /// the attribute out entirely. A MARK with value READ but valueSpecified still false is sent
    /// with no value attribute, so callers must set the flag.
    /// </summary>
    public class MarkInvoiceRequestMARK
    {
        [XmlElement("INVOICE")]
        public INVOICE[] INVOICE { get; set; }
        [XmlAttribute]
        public MarkInvoiceRequestMARKValue value { get; set; }
        [XmlIgnore]
        public bool valueSpecified { get; set; }
    }

    [MessageContract]
    public class MarkInvoiceRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        public MarkInvoiceRequestMARK MARK { get; set; }
    }

    [MessageContract]
    public class MarkInvoiceResponse
    {
    }

    [MessageContract]
    public class CheckCounterRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
    }

    [MessageContract]
    public class CheckCounterResponse
    {
        /// <summary>
        /// A response that lacks COUNTER_LEFT deserializes to 0, the int default.
        /// </summary>
        [MessageBodyMember]
        public int COUNTER_LEFT { get; set; }
    }

    /// <summary>
    /// GIBUSER is both the search criteria of CheckUserRequest and the type of each result. Its
    /// DateTime members have no Specified flags, so a search object always carries all three dates,
    /// as DateTime.MinValue when unset.
    /// </summary>
    public class GIBUSER
    {
        public string IDENTIFIER { get; set; }
        public string ALIAS { get; set; }
        public string TITLE { get; set; }
        public string TYPE { get; set; }
        public DateTime REGISTER_TIME { get; set; }
        public string UNIT { get; set; }
        public DateTime ALIAS_CREATION_TIME { get; set; }
        public DateTime ALIAS_REMOVAL_TIME { get; set; }
    }

    [MessageContract]
    public class CheckUserRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        public GIBUSER USER { get; set; }
    }

    [MessageContract]
    public class CheckUserResponse
    {
        [MessageBodyMember]
        [XmlElement("USER")]
        public GIBUSER[] USER { get; set; }
    }
}
