// Client of the integrator's e-İrsaliye SOAP web service, in the form a service reference gives
// it: the service contract, its ClientBase client, and the request, response and data types.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace PrivaRex.SIrsaliyeEDM
{
    /// <summary>
    /// Same contract shape as the e-Fatura port, also formatted with XmlSerializer, but under its
    /// own interface name, so its SOAP actions differ in that segment. SendDespatch, which carries
    /// DESPATCH documents with a sender and a receiver, has no e-Fatura counterpart.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface EIrsaliyeEDMPort
    {
        [OperationContract]
        LoginResponse Login(LoginRequest request);

        [OperationContract]
        LogoutResponse Logout(LogoutRequest request);

        [OperationContract]
        GetDespatchResponse GetDespatch(GetDespatchRequest request);

        [OperationContract]
        MarkDespatchResponse MarkDespatch(MarkDespatchRequest request);

        [OperationContract]
        SendDespatchResponseWithServerSignResponse SendDespatchResponseWithServerSign(SendDespatchResponseWithServerSignRequest request);

        [OperationContract]
        CheckCounterResponse CheckCounter(CheckCounterRequest request);

        [OperationContract]
        CheckUserResponse CheckUser(CheckUserRequest request);

        [OperationContract]
        SendDespatchResponse SendDespatch(SendDespatchRequest request);
    }

    /// <summary>
    /// The service's address is PRIVAREX_EDM_URL (the stand-in's on localhost when unset)
    /// followed by EIrsaliyeEDM.
    /// </summary>
    public class EIrsaliyeEDMPortClient : ClientBase<EIrsaliyeEDMPort>
    {
        /// <summary>
        /// Built like the e-Fatura client, but EIrsaliyeEDM is appended to the same
        /// PRIVAREX_EDM_URL value, so one base address serves both clients and must end with a
        /// slash.
        /// </summary>
        public EIrsaliyeEDMPortClient()
            : base(new BasicHttpBinding(), new EndpointAddress((Environment.GetEnvironmentVariable("PRIVAREX_EDM_URL") ?? "http://localhost:8085/") + "EIrsaliyeEDM"))
        {
        }

        public LoginResponse Login(LoginRequest request) => Channel.Login(request);

        public LogoutResponse Logout(LogoutRequest request) => Channel.Logout(request);

        /// <summary>
        /// Returns the DESPATCH array itself, empty instead of null when the body held no DESPATCH
        /// elements.
        /// </summary>
        public DESPATCH[] GetDespatch(GetDespatchRequest request) => Channel.GetDespatch(request).DESPATCH ?? new DESPATCH[0];

        public MarkDespatchResponse MarkDespatch(MarkDespatchRequest request) => Channel.MarkDespatch(request);

        public SendDespatchResponseWithServerSignResponse SendDespatchResponseWithServerSign(SendDespatchResponseWithServerSignRequest request) => Channel.SendDespatchResponseWithServerSign(request);

        public CheckCounterResponse CheckCounter(CheckCounterRequest request) => Channel.CheckCounter(request);

        /// <summary>
        /// Returns the USER array, empty rather than null when nothing matched.
        /// </summary>
        public GIBUSER[] CheckUser(CheckUserRequest request) => Channel.CheckUser(request).USER ?? new GIBUSER[0];

        /// <summary>
        /// The response type has no members, so a finished call gives nothing to inspect, and a
        /// fault from the service is thrown instead.
        /// </summary>
        public SendDespatchResponse SendDespatch(SendDespatchRequest request) => Channel.SendDespatch(request);
    }

    /// <summary>
    /// This header matches the e-Fatura header member for member but is a separate C# type, so a
    /// header built for one client cannot be passed to the other. ACTION_DATE is written only when
    /// ACTION_DATESpecified is true.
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
    /// ALL is the only value and is also the default, so DESPATCH_CONTENT_TYPE is ALL even when it
    /// is never set.
    /// </summary>
    public enum DESPATCH_CONTENT_TYPE
    {
        ALL
    }

    public class GetDespatchRequestDESPATCH_SEARCH_KEY
    {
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
        /// <summary>
        /// READ_INCLUDED is written only when READ_INCLUDEDSpecified is true; setting it to true
        /// without the flag sends no element at all.
        /// </summary>
        public bool READ_INCLUDED { get; set; }
        [XmlIgnore]
        public bool READ_INCLUDEDSpecified { get; set; }
    }

    [MessageContract]
    public class GetDespatchRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        public GetDespatchRequestDESPATCH_SEARCH_KEY DESPATCH_SEARCH_KEY { get; set; }
        /// <summary>
        /// HEADER_ONLY is sent as text, and leaving it null omits the element.
        /// </summary>
        [MessageBodyMember]
        public string HEADER_ONLY { get; set; }
        [MessageBodyMember]
        public DESPATCH_CONTENT_TYPE DESPATCH_CONTENT_TYPE { get; set; }
    }

    [MessageContract]
    public class GetDespatchResponse
    {
        /// <summary>
        /// Each despatch comes as its own DESPATCH element directly in the body; when there are
        /// none, the property can be null, which GetDespatch covers.
        /// </summary>
        [MessageBodyMember]
        [XmlElement("DESPATCH")]
        public DESPATCH[] DESPATCH { get; set; }
    }

    public class base64Binary
    {
        /// <summary>
        /// The bytes travel as base64 text inside CONTENT.
        /// </summary>
        [XmlText]
        public byte[] Value { get; set; }
    }

    public class DESPATCH
    {
        public DESPATCHHEADER HEADER { get; set; }
        public base64Binary CONTENT { get; set; }
        public string ID { get; set; }
        public string UUID { get; set; }
    }

    public class DESPATCHHEADER
    {
        public string SENDER { get; set; }
        public string RECEIVER { get; set; }
        public string SUPPLIER { get; set; }
        public string CUSTOMER { get; set; }
        public DateTime ISSUE_DATE { get; set; }
        /// <summary>
        /// ISSUE_DATESpecified1 does not follow the PropertySpecified naming and has no XmlIgnore,
        /// so XmlSerializer writes it as an element of its own and always writes ISSUE_DATE.
        /// GIB_STATUS_CODESpecified1 behaves the same for GIB_STATUS_CODE, while CDATE still
        /// follows CDATESpecified.
        /// </summary>
        public bool ISSUE_DATESpecified1 { get; set; }
        public string FROM { get; set; }
        public string TO { get; set; }
        public string PROFILEID { get; set; }
        public string STATUS { get; set; }
        public string STATUS_DESCRIPTION { get; set; }
        public int GIB_STATUS_CODE { get; set; }
        public bool GIB_STATUS_CODESpecified1 { get; set; }
        public string GIB_STATUS_DESCRIPTION { get; set; }
        public string RESPONSE_CODE { get; set; }
        public string RESPONSE_DESCRIPTION { get; set; }
        public DateTime CDATE { get; set; }
        [XmlIgnore]
        public bool CDATESpecified { get; set; }
        public string ENVELOPE_IDENTIFIER { get; set; }
        public string DESPATCHSERIAL_REQUESTED { get; set; }
        public string DESPATCH_TYPE { get; set; }
        public string DESPATCH_SEND_TYPE { get; set; }
        public string ERP_REFERENCE { get; set; }
        public string DIRECTION { get; set; }
    }

    public enum MarkDespatchRequestMARKValue
    {
        READ,
        UNREAD
    }

    public class MarkDespatchRequestMARK
    {
        [XmlElement("DESPATCH")]
        public DESPATCH[] DESPATCH { get; set; }
        /// <summary>
        /// The mark value is an attribute of MARK and is omitted unless valueSpecified is true, so
        /// READ or UNREAD is sent only when the flag is set.
        /// </summary>
        [XmlAttribute]
        public MarkDespatchRequestMARKValue value { get; set; }
        [XmlIgnore]
        public bool valueSpecified { get; set; }
    }

    [MessageContract]
    public class MarkDespatchRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        public MarkDespatchRequestMARK MARK { get; set; }
    }

    [MessageContract]
    public class MarkDespatchResponse
    {
    }

    /// <summary>
    /// Pairs one despatch UUID with a STATUS string.
    /// </summary>
    public class DESPATCHLINERESPONSE
    {
        public string UUID { get; set; }
        public string STATUS { get; set; }
    }

    [MessageContract]
    public class SendDespatchResponseWithServerSignRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        /// <summary>
        /// Each pair becomes its own DESPATCHLINERESPONSE element; a null or empty array sends no
        /// lines.
        /// </summary>
        [MessageBodyMember]
        [XmlElement("DESPATCHLINERESPONSE")]
        public DESPATCHLINERESPONSE[] DESPATCHLINERESPONSE { get; set; }
    }

    [MessageContract]
    public class SendDespatchResponseWithServerSignResponse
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
        /// COUNTER_LEFT reads 0 when the response lacks it.
        /// </summary>
        [MessageBodyMember]
        public int COUNTER_LEFT { get; set; }
    }

    /// <summary>
    /// Same shape as the e-Fatura GIBUSER but a distinct type, so moving data between the two means
    /// copying member by member. Its three DateTime members have no Specified flag and are always
    /// written.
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

    /// <summary>
    /// vkn and alias are XML attributes of the SENDER element, and a null value omits that
    /// attribute; RECEIVER below works the same way.
    /// </summary>
    public class SendDespatchRequestSENDER
    {
        [XmlAttribute]
        public string vkn { get; set; }
        [XmlAttribute]
        public string alias { get; set; }
    }

    public class SendDespatchRequestRECEIVER
    {
        [XmlAttribute]
        public string vkn { get; set; }
        [XmlAttribute]
        public string alias { get; set; }
    }

    [MessageContract]
    public class SendDespatchRequest
    {
        [MessageBodyMember]
        public REQUEST_HEADERType REQUEST_HEADER { get; set; }
        [MessageBodyMember]
        public SendDespatchRequestSENDER SENDER { get; set; }
        [MessageBodyMember]
        public SendDespatchRequestRECEIVER RECEIVER { get; set; }
        /// <summary>
        /// Each despatch in the array becomes its own DESPATCH element, with its CONTENT as base64
        /// when set.
        /// </summary>
        [MessageBodyMember]
        [XmlElement("DESPATCH")]
        public DESPATCH[] DESPATCH { get; set; }
    }

    [MessageContract]
    public class SendDespatchResponse
    {
    }
}
