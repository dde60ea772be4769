/*
 * Wraps a SOAP invoice service client and turns its results into flat records. Login sends the
 * stored credentials and saves the returned session id in one static request header, which
 * Parameters holds for the whole process. Each public operation logs in, sends one or more
 * requests carrying that header, maps the results, and then logs out. GetirFaturaList and
 * GetirKullaniciListFatura do not log in themselves, so a caller must run Login before them and
 * LogOut after. EFATFIS is the flat record that invoice headers are copied into.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualBasic.CompilerServices;
using ObredexEntegratorCommon.Obredex.Ent.Common.Enums;
using ObredexEntegratorCommon.Obredex.Ent.Data.Model.Kullanici;
using PrivaRex.SFaturaEDM;
using FaturaFisModel = PrivaRex.SFatura.EFATFIS;

namespace PrivaRex
{
	/// <summary>
	/// The instance holds only a client object. Session state lives in the static
	/// Parameters.Header, so every SFatura instance in the process reads and overwrites the same
	/// session id.
	/// </summary>
	public class SFatura
	{
		/// <summary>
		/// Login replaces this with the client that performed the login, so later requests on this
		/// instance go through that same client object.
		/// </summary>
		private EFaturaEDMPortClient EdmFaturaClient;

		/// <summary>
		/// Creates a client at once so the field is usable before Login. Requests sent with it
		/// before Login carry whatever session id the shared header holds at that moment.
		/// </summary>
		public SFatura()
		{
			EdmFaturaClient = new EFaturaEDMPortClient();
		}

		/// <summary>
		/// Fills the fixed fields of the shared header before a login or logout. It also resets
		/// SESSION_ID to "0", so a caller that still needs the current session must read it first,
		/// as LogOut does. ACTION_DATE is set to the local clock on each call.
		/// </summary>
		private static void HazirlaHeader()
		{
			SFatura.Parameters.Header.SESSION_ID = "0";
			SFatura.Parameters.Header.CLIENT_TXN_ID = "0807c808-8270-4d59-82b4-4c445b013aa0";
			SFatura.Parameters.Header.ACTION_DATE = DateTime.Now;
			// A Specified flag set to false makes the XML serializer leave ACTION_DATE out of the
			// message, so it is set to true here.
			SFatura.Parameters.Header.ACTION_DATESpecified = true;
			SFatura.Parameters.Header.REASON = "Test";
			SFatura.Parameters.Header.APPLICATION_NAME = "ObredexTech Test";
			SFatura.Parameters.Header.HOSTNAME = "workstation";
			SFatura.Parameters.Header.CHANNEL_NAME = "EDM test company";
			SFatura.Parameters.Header.COMPRESSED = "N";
		}

		/// <summary>
		/// Builds a fresh client and sends the stored user name and password with a freshly reset
		/// header. It then adopts that client and stores the returned session id in the shared
		/// header, where every later request picks it up. If the Login call throws, EdmFaturaClient
		/// keeps its old client and SESSION_ID stays "0" from the header reset.
		/// </summary>
		public void Login()
		{
			EFaturaEDMPortClient client = new EFaturaEDMPortClient();
			LoginRequest request = new LoginRequest();
			HazirlaHeader();
			request.PASSWORD = SFatura.Parameters.Password;
			request.REQUEST_HEADER = SFatura.Parameters.Header;
			request.USER_NAME = SFatura.Parameters.UserName;
			LoginResponse response = client.Login(request);
			EdmFaturaClient = client;
			// The id is stored after the call, so the login request itself goes out with
			// SESSION_ID "0".
			SFatura.Parameters.Header.SESSION_ID = response.SESSION_ID;
		}

		/// <summary>
		/// Sends the logout on a new client rather than on EdmFaturaClient. Once the call returns,
		/// any further request needs a new Login first. If Logout throws, the reset line below is
		/// not reached and the old id stays in the header.
		/// </summary>
		public void LogOut()
		{
			EFaturaEDMPortClient client = new EFaturaEDMPortClient();
			LogoutRequest request = new LogoutRequest();
			// The logout must carry the open session, so its id is kept across the header reset
			// and cleared only after the call.
			string oturum = SFatura.Parameters.Header.SESSION_ID;
			HazirlaHeader();
			SFatura.Parameters.Header.SESSION_ID = oturum;
			request.REQUEST_HEADER = SFatura.Parameters.Header;
			client.Logout(request);
			SFatura.Parameters.Header.SESSION_ID = "0";
		}

		/// <summary>
		/// Turns the filter arguments into a search key and queries with the current shared header.
		/// It does not log in, so the session must already be open. The array the service returns
		/// is passed back unchanged.
		/// </summary>
		public INVOICE[] GetirFaturaList(DateTime BasTar, DateTime BitTar, Yon Yon, string FatNo, string Gonderici, string Alıcı, string UUID, string HEADER_ONLY, INVOICE_CONTENT_TYPE _type, string FaturaDurum)
		{
			GetInvoiceRequest request = new GetInvoiceRequest();
			GetInvoiceRequestINVOICE_SEARCH_KEY searchKey = new GetInvoiceRequestINVOICE_SEARCH_KEY();
			// A year of 1 (DateTime.MinValue) or 1900 means no start bound. The Specified flag
			// stays false and the date is left out of the request. Any other date is sent with the
			// flag set, so the search is bounded by it.
			if (BasTar.Year == 1900 || BasTar.Year == 1)
			{
				searchKey.CR_START_DATESpecified = false;
			}
			else
			{
				searchKey.CR_START_DATE = BasTar;
				searchKey.CR_START_DATESpecified = true;
			}
			// Applies the same rule to the end date: DateTime.MinValue or a 1900 date leaves the
			// end of the range open.
			if (BitTar.Year == 1900 || BitTar.Year == 1)
			{
				searchKey.CR_END_DATESpecified = false;
			}
			else
			{
				searchKey.CR_END_DATE = BitTar;
				searchKey.CR_END_DATESpecified = true;
			}
			// A null or empty invoice number leaves ID unset, and the UUID check below does the
			// same for UUID, so neither narrows the search.
			if (!string.IsNullOrEmpty(FatNo))
			{
				searchKey.ID = FatNo;
			}
			if (!string.IsNullOrEmpty(UUID))
			{
				searchKey.UUID = UUID;
			}
			// Sender and receiver go through Trim, so a null argument throws
			// NullReferenceException here. A whitespace-only value counts as empty. Any other
			// value is sent trimmed, so " ABC " is sent as "ABC".
			if (Gonderici.Trim() != "")
			{
				searchKey.SENDER = Gonderici.Trim();
			}
			if (Alıcı.Trim() != "")
			{
				searchKey.RECEIVER = Alıcı.Trim();
			}
			// The status filter is copied as given, including null or empty.
			searchKey.CONNECTORSTATUSDESCRIPTION = FaturaDurum;
			// Yon.Gelen maps to "IN". Every other Yon value maps to "OUT".
			searchKey.DIRECTION = Yon == Yon.Gelen ? "IN" : "OUT";
			request.REQUEST_HEADER = SFatura.Parameters.Header;
			request.INVOICE_SEARCH_KEY = searchKey;
			// HEADER_ONLY and the content type are set only when HEADER_ONLY is non-empty.
			// Otherwise both keep their default values in the request.
			if (!string.IsNullOrEmpty(HEADER_ONLY))
			{
				request.HEADER_ONLY = HEADER_ONLY;
				request.INVOICE_CONTENT_TYPE = _type;
			}
			return EdmFaturaClient.GetInvoice(request);
		}

		/// <summary>
		/// Runs a full cycle: Login, query, copy each invoice header into an EFATFIS record,
		/// LogOut. An empty result gives an empty list. If the query or any mapping step throws,
		/// LogOut is skipped and the shared session id stays set.
		/// </summary>
		public List<FaturaFisModel> DoldurFaturaModel(DateTime BasTar, DateTime BitTar, Yon Yon, string FatNo, string Gonderici, string Alıcı, string UUID, string HEADER_ONLY, INVOICE_CONTENT_TYPE _type, string FaturaDurum)
		{
			Login();
			List<FaturaFisModel> liste = new List<FaturaFisModel>();
			INVOICE[] faturalar = GetirFaturaList(BasTar, BitTar, Yon, FatNo, Gonderici, Alıcı, UUID, HEADER_ONLY, _type, FaturaDurum);
			// A null array from the service would throw NullReferenceException at this loop.
			foreach (INVOICE fatura in faturalar)
			{
				INVOICEHEADER baslik = fatura.HEADER;
				// FATFISTAR formats ISSUE_DATE and parses it back with the same pattern. The
				// result keeps the date and the whole seconds, drops fractions of a second, and
				// comes back with DateTimeKind.Unspecified: 14:05:07.350 becomes 14:05:07. Each
				// Specified flag is copied next to its value, so readers can tell a real date from
				// a default one. XMLSTR is read from CONTENT only when HEADER_ONLY is not "Y", and
				// it then needs CONTENT to be non-null. EARCHIVE_REPORT_SENDDATE becomes a string
				// through the Visual Basic Conversions.ToString.
				liste.Add(new FaturaFisModel
				{
					FATFISGONDERICI = baslik.SENDER,
					FATFISALICI = baslik.RECEIVER,
					FATFISGONDERICIUNVAN = baslik.SUPPLIER,
					FATFISALICIUNVAN = baslik.CUSTOMER,
					FATFISTAR = DateTime.ParseExact(baslik.ISSUE_DATE.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture), "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture),
					FATFISTARDURUM = baslik.ISSUE_DATESpecified,
					FATFISGONDERICIETIKET = baslik.FROM,
					FATFISALICIETIKET = baslik.TO,
					FATFISSENARYO = baslik.PROFILEID,
					FATFISENTDURUM = baslik.STATUS,
					FATFISENTDURUMACIK = baslik.STATUS_DESCRIPTION,
					FATFISGIBKOD = baslik.GIB_STATUS_CODE,
					FATFISGIBKODDURUM = baslik.GIB_STATUS_CODESpecified,
					FATFISGIBDURUMACIK = baslik.GIB_STATUS_DESCRIPTION,
					FATFISUYGYANITKOD = baslik.RESPONSE_CODE,
					FATFISUYGYANITACIK = baslik.RESPONSE_DESCRIPTION,
					FATFISENTTAR = baslik.CDATE,
					FATFISENTTARDURUM = baslik.CDATESpecified,
					FATFISZARFID = baslik.ENVELOPE_IDENTIFIER,
					FATFISURTSERINO = baslik.INVOICESERIAL_REQUESTED,
					FATFISFATTIP = baslik.INVOICE_TYPE,
					FATFISGONTYPE = baslik.INVOICE_SEND_TYPE,
					FATFISERPREF = baslik.ERP_REFERENCE,
					FATFISTIP = baslik.DIRECTION,
					FATFISETTN = fatura.UUID,
					FATFISEVRNO = fatura.ID,
					FATFISEARSIVINTSATIS = baslik.EARCHIVE,
					FATFISEARSIVIPTALRAPZARFUUID = baslik.CANCEL_EARCHIVE_REPORT_UUID,
					FATFISEARSIVIPTRAPDURUMACIK = baslik.CANCEL_EARCHIVE_REPORT_STATUSDESC,
					FATFISEARSIVIPTRAPDURUMKOD = baslik.CANCEL_EARCHIVE_REPORT_STATUS,
					FATFISEARSIVIPTTAR = Conversions.ToString(baslik.EARCHIVE_REPORT_SENDDATE),
					FATFISEARSIVRAPTAR = baslik.EARCHIVE_REPORT_UUID,
					FATFISGUMRUKIHRTAR = baslik.EXPORT_GTB_FIILI_IHRACAT_TARIHI,
					FATFISGUMRRUKIHRTARKONT = baslik.EXPORT_GTB_FIILI_IHRACAT_TARIHISpecified,
					FATFISGUMRUKREFNO = baslik.EXPORT_GTB_REFNO,
					FATFISGUMRUKTESCILNO = baslik.EXPORT_GTB_GCB_TESCILNO,
					FATFISINTSATIS = baslik.INTERNETSALES,
					FATFISOKUNDUFLAG = baslik.MARKED,
					FATFISRAPDURUMACIK = baslik.EARCHIVE_REPORT_STATUSDESC,
					FATFISRAPDURUMKOD = baslik.EARCHIVE_REPORT_STATUS,
					FATFISTELNO = baslik.MOBILE,
					FATFISZARFUUID = baslik.EARCHIVE_REPORT_UUID,
					XMLSTR = HEADER_ONLY == "Y" ? null : fatura.CONTENT.Value
				});
			}
			// Logout comes only after every record is built, so the session stays open for the
			// whole query and mapping.
			LogOut();
			return liste;
		}

		/// <summary>
		/// Logs in and looks the invoices up by number or UUID. It passes DateTime.MinValue for
		/// both dates, which GetirFaturaList treats as no range, and empty sender, receiver and
		/// status filters. It then sends the found invoices back with the status from IslemOnayRed
		/// and the description lines from Aciklama.
		/// </summary>
		public void YanitlaFatura(DateTime BasTar, DateTime BitTar, Yon Yon, string FatNo, string IslemOnayRed, string[] Aciklama, string UUID, string HEADER_ONLY, INVOICE_CONTENT_TYPE _type)
		{
			Login();
			SendInvoiceResponseWithServerSignRequest request = new SendInvoiceResponseWithServerSignRequest();
			INVOICE[] faturalar = GetirFaturaList(DateTime.MinValue, DateTime.MinValue, Yon, FatNo, "", "", UUID, HEADER_ONLY, _type, "");
			// CREATERETURNINVOICE goes out as a one-element array holding true.
			bool[] iadeFaturasiOlustur = new bool[] { true };
			request.REQUEST_HEADER = SFatura.Parameters.Header;
			request.INVOICE = faturalar;
			request.STATUS = IslemOnayRed;
			request.CREATERETURNINVOICE = iadeFaturasiOlustur;
			request.DESCRIPTION = Aciklama;
			// The service's reply is not read, so a failure shows only as an exception. An
			// exception also skips LogOut.
			EdmFaturaClient.SendInvoiceResponseWithServerSign(request);
			LogOut();
		}

		/// <summary>
		/// Logs in, finds invoices with the given filters and an empty status filter, and marks
		/// them with OkunduBilgisi. It returns true whenever MarkInvoice returns without throwing.
		/// Errors propagate as exceptions and skip LogOut.
		/// </summary>
		public bool OkunduFATURA(DateTime BasTar, DateTime BitTar, Yon Yon, string FatNo, string Gonderici, string Alıcı, MarkInvoiceRequestMARKValue OkunduBilgisi, string UUID, string HEADER_ONLY, INVOICE_CONTENT_TYPE _type)
		{
			Login();
			MarkInvoiceRequestMARK mark = new MarkInvoiceRequestMARK();
			MarkInvoiceRequest request = new MarkInvoiceRequest();
			INVOICE[] faturalar = GetirFaturaList(BasTar, BitTar, Yon, FatNo, Gonderici, Alıcı, UUID, HEADER_ONLY, _type, "");
			mark.value = OkunduBilgisi;
			// Without valueSpecified set to true, the serializer would leave the mark value out of
			// the request.
			mark.valueSpecified = true;
			mark.INVOICE = faturalar;
			request.REQUEST_HEADER = SFatura.Parameters.Header;
			request.MARK = mark;
			EdmFaturaClient.MarkInvoice(request);
			LogOut();
			return true;
		}

		/// <summary>
		/// Logs in, asks for the counter, logs out, and returns COUNTER_LEFT. The value comes from
		/// the response already held in memory, so reading it after LogOut is fine.
		/// </summary>
		public int KalanKontor()
		{
			Login();
			CheckCounterRequest request = new CheckCounterRequest();
			request.REQUEST_HEADER = SFatura.Parameters.Header;
			CheckCounterResponse response = EdmFaturaClient.CheckCounter(request);
			LogOut();
			return response.COUNTER_LEFT;
		}

		/// <summary>
		/// Builds a user filter from the identifier and title and queries with the current shared
		/// header. Like GetirFaturaList, it relies on the caller having logged in, and it returns
		/// the array from CheckUser.
		/// </summary>
		public GIBUSER[] GetirKullaniciListFatura(string KulTcVkn, string KulUnvan)
		{
			CheckUserRequest request = new CheckUserRequest();
			GIBUSER kullanici = new GIBUSER();
			// Trim is used only for the emptiness test. The value is sent untrimmed, so " 123 "
			// keeps its spaces. A null identifier or title throws NullReferenceException, and a
			// whitespace-only one leaves that field unset.
			if (KulTcVkn.Trim() != "")
			{
				kullanici.IDENTIFIER = KulTcVkn;
			}
			if (KulUnvan.Trim() != "")
			{
				kullanici.TITLE = KulUnvan;
			}
			request.REQUEST_HEADER = SFatura.Parameters.Header;
			request.USER = kullanici;
			EdmFaturaClient.CheckUser(request);
			return EdmFaturaClient.CheckUser(request);
		}

		/// <summary>
		/// Logs in, looks up users, copies each GIBUSER into a KullaniciModel, and logs out. A null
		/// result array throws in the loop, and any exception before the end skips LogOut.
		/// </summary>
		public List<KullaniciModel> DoldurKulListFatura(string KullaniciTcVkn, string KullaniciUnvan)
		{
			Login();
			List<KullaniciModel> liste = new List<KullaniciModel>();
			GIBUSER[] kullanicilar = GetirKullaniciListFatura(KullaniciTcVkn, KullaniciUnvan);
			foreach (GIBUSER kullanici in kullanicilar)
			{
				liste.Add(new KullaniciModel
				{
					KULVKN = kullanici.IDENTIFIER,
					KULUNVAN = kullanici.TITLE,
					KULURN = kullanici.ALIAS,
					KULTIPI = kullanici.TYPE,
					KULEIRSKAYITTAR = kullanici.REGISTER_TIME,
					KULKYTBIRIM = kullanici.UNIT,
					KULETIKETOLUSTURMATAR = kullanici.ALIAS_CREATION_TIME,
					KULETIKETIPTALTAR = kullanici.ALIAS_REMOVAL_TIME
				});
			}
			LogOut();
			return liste;
		}

		/// <summary>
		/// Process-wide static settings: the credentials and the one request header object that
		/// every request and every SFatura instance shares. Only one session id can be held at a
		/// time. Login, LogOut and HazirlaHeader change this object's fields rather than replacing
		/// it.
		/// </summary>
		public class Parameters
		{
			/// <summary>
			/// The static constructor runs once before first use. It seeds the credentials and
			/// creates an empty header whose fields stay unset until HazirlaHeader fills them.
			/// </summary>
			static Parameters()
			{
				UserName = "demo.user";
				Password = "<password>";
				SecretKey = "";
				Header = new REQUEST_HEADERType();
			}

			public static string UserName
			{
				[DebuggerNonUserCode]
				get
				{
					return SFatura.Parameters._UserName;
				}
				[DebuggerNonUserCode]
				set
				{
					SFatura.Parameters._UserName = value;
				}
			}

			public static string Password
			{
				[DebuggerNonUserCode]
				get
				{
					return SFatura.Parameters._Password;
				}
				[DebuggerNonUserCode]
				set
				{
					SFatura.Parameters._Password = value;
				}
			}

			public static string SecretKey
			{
				[DebuggerNonUserCode]
				get
				{
					return SFatura.Parameters._SecretKey;
				}
				[DebuggerNonUserCode]
				set
				{
					SFatura.Parameters._SecretKey = value;
				}
			}

			/// <summary>
			/// Requests are given this object as their REQUEST_HEADER, so the SESSION_ID set here
			/// by Login is what they send.
			/// </summary>
			public static REQUEST_HEADERType Header
			{
				[DebuggerNonUserCode]
				get
				{
					return SFatura.Parameters._Header;
				}
				[DebuggerNonUserCode]
				set
				{
					SFatura.Parameters._Header = value;
				}
			}

			/// <summary>
			/// The backing fields are hidden from the debugger's variable windows. Callers go
			/// through the static properties above.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private static string _UserName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private static string _Password;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private static string _SecretKey;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private static REQUEST_HEADERType _Header;
		}

		/// <summary>
		/// A flat record of one invoice's header values plus optional raw content, filled by
		/// DoldurFaturaModel. Properties are plain get/set with no checks, and any field not
		/// assigned keeps its default.
		/// </summary>
		public class EFATFIS
		{
			public string FATFISGONDERICI
			{
				get
				{
					return this._FATFISGONDERICI;
				}
				set
				{
					this._FATFISGONDERICI = value;
				}
			}

			public string FATFISALICI
			{
				get
				{
					return this._FATFISALICI;
				}
				set
				{
					this._FATFISALICI = value;
				}
			}

			public string FATFISGONDERICIUNVAN
			{
				get
				{
					return this._FATFISGONDERICIUNVAN;
				}
				set
				{
					this._FATFISGONDERICIUNVAN = value;
				}
			}

			public string FATFISALICIUNVAN
			{
				get
				{
					return this._FATFISALICIUNVAN;
				}
				set
				{
					this._FATFISALICIUNVAN = value;
				}
			}

			/// <summary>
			/// Holds ISSUE_DATE cut to whole seconds. Read it together with FATFISTARDURUM, which
			/// says whether the service marked the date as specified.
			/// </summary>
			public DateTime FATFISTAR
			{
				get
				{
					return this._FATFISTAR;
				}
				set
				{
					this._FATFISTAR = value;
				}
			}

			/// <summary>
			/// A false value means the service did not mark ISSUE_DATE as specified.
			/// </summary>
			public bool FATFISTARDURUM
			{
				get
				{
					return this._FATFISTARDURUM;
				}
				set
				{
					this._FATFISTARDURUM = value;
				}
			}

			public string FATFISGONDERICIETIKET
			{
				get
				{
					return this._FATFISGONDERICIETIKET;
				}
				set
				{
					this._FATFISGONDERICIETIKET = value;
				}
			}

			public string FATFISALICIETIKET
			{
				get
				{
					return this._FATFISALICIETIKET;
				}
				set
				{
					this._FATFISALICIETIKET = value;
				}
			}

			public string FATFISSENARYO
			{
				get
				{
					return this._FATFISSENARYO;
				}
				set
				{
					this._FATFISSENARYO = value;
				}
			}

			public string FATFISENTDURUM
			{
				get
				{
					return this._FATFISENTDURUM;
				}
				set
				{
					this._FATFISENTDURUM = value;
				}
			}

			public string FATFISENTDURUMACIK
			{
				get
				{
					return this._FATFISENTDURUMACIK;
				}
				set
				{
					this._FATFISENTDURUMACIK = value;
				}
			}

			/// <summary>
			/// Read this together with FATFISGIBKODDURUM, which carries the service's Specified
			/// flag for the code.
			/// </summary>
			public int FATFISGIBKOD
			{
				get
				{
					return this._FATFISGIBKOD;
				}
				set
				{
					this._FATFISGIBKOD = value;
				}
			}

			public bool FATFISGIBKODDURUM
			{
				get
				{
					return this._FATFISGIBKODDURUM;
				}
				set
				{
					this._FATFISGIBKODDURUM = value;
				}
			}

			public string FATFISGIBDURUMACIK
			{
				get
				{
					return this._FATFISGIBDURUMACIK;
				}
				set
				{
					this._FATFISGIBDURUMACIK = value;
				}
			}

			public string FATFISUYGYANITKOD
			{
				get
				{
					return this._FATFISUYGYANITKOD;
				}
				set
				{
					this._FATFISUYGYANITKOD = value;
				}
			}

			public string FATFISUYGYANITACIK
			{
				get
				{
					return this._FATFISUYGYANITACIK;
				}
				set
				{
					this._FATFISUYGYANITACIK = value;
				}
			}

			/// <summary>
			/// Holds CDATE as returned, without the seconds cut applied to FATFISTAR.
			/// FATFISENTTARDURUM carries its Specified flag.
			/// </summary>
			public DateTime FATFISENTTAR
			{
				get
				{
					return this._FATFISENTTAR;
				}
				set
				{
					this._FATFISENTTAR = value;
				}
			}

			public bool FATFISENTTARDURUM
			{
				get
				{
					return this._FATFISENTTARDURUM;
				}
				set
				{
					this._FATFISENTTARDURUM = value;
				}
			}

			public string FATFISZARFID
			{
				get
				{
					return this._FATFISZARFID;
				}
				set
				{
					this._FATFISZARFID = value;
				}
			}

			public bool FATFISINTSATIS
			{
				get
				{
					return this._FATFISINTSATIS;
				}
				set
				{
					this._FATFISINTSATIS = value;
				}
			}

			public bool FATFISEARSIVINTSATIS
			{
				get
				{
					return this._FATFISEARSIVINTSATIS;
				}
				set
				{
					this._FATFISEARSIVINTSATIS = value;
				}
			}

			public INVOICEHEADERINTERNETSALESDETAILS FATFISINTSATDETAY
			{
				get
				{
					return this._FATFISINTSATDETAY;
				}
				set
				{
					this._FATFISINTSATDETAY = value;
				}
			}

			public string FATFISURTSERINO
			{
				get
				{
					return this._FATFISURTSERINO;
				}
				set
				{
					this._FATFISURTSERINO = value;
				}
			}

			public string FATFISGUMRUKREFNO
			{
				get
				{
					return this._FATFISGUMRUKREFNO;
				}
				set
				{
					this._FATFISGUMRUKREFNO = value;
				}
			}

			public string FATFISGUMRUKTESCILNO
			{
				get
				{
					return this._FATFISGUMRUKTESCILNO;
				}
				set
				{
					this._FATFISGUMRUKTESCILNO = value;
				}
			}

			/// <summary>
			/// FATFISGUMRRUKIHRTARKONT carries the matching Specified flag for this date.
			/// </summary>
			public DateTime FATFISGUMRUKIHRTAR
			{
				get
				{
					return this._FATFISGUMRUKIHRTAR;
				}
				set
				{
					this._FATFISGUMRUKIHRTAR = value;
				}
			}

			public string FATFISFATTIP
			{
				get
				{
					return this._FATFISFATTIP;
				}
				set
				{
					this._FATFISFATTIP = value;
				}
			}

			public string FATFISGONTYPE
			{
				get
				{
					return this._FATFISGONTYPE;
				}
				set
				{
					this._FATFISGONTYPE = value;
				}
			}

			public string FATFISZARFUUID
			{
				get
				{
					return this._FATFISZARFUUID;
				}
				set
				{
					this._FATFISZARFUUID = value;
				}
			}

			public string FATFISEARSIVRAPTAR
			{
				get
				{
					return this._FATFISEARSIVRAPTAR;
				}
				set
				{
					this._FATFISEARSIVRAPTAR = value;
				}
			}

			public string FATFISRAPDURUMKOD
			{
				get
				{
					return this._FATFISRAPDURUMKOD;
				}
				set
				{
					this._FATFISRAPDURUMKOD = value;
				}
			}

			public string FATFISRAPDURUMACIK
			{
				get
				{
					return this._FATFISRAPDURUMACIK;
				}
				set
				{
					this._FATFISRAPDURUMACIK = value;
				}
			}

			public string FATFISEARSIVIPTALRAPZARFUUID
			{
				get
				{
					return this._FATFISEARSIVIPTALRAPZARFUUID;
				}
				set
				{
					this._FATFISEARSIVIPTALRAPZARFUUID = value;
				}
			}

			/// <summary>
			/// A string made by Conversions.ToString from the report send date, so its text format
			/// depends on that conversion rather than on a fixed pattern.
			/// </summary>
			public string FATFISEARSIVIPTTAR
			{
				get
				{
					return this._FATFISEARSIVIPTTAR;
				}
				set
				{
					this._FATFISEARSIVIPTTAR = value;
				}
			}

			public string FATFISEARSIVIPTRAPDURUMKOD
			{
				get
				{
					return this._FATFISEARSIVIPTRAPDURUMKOD;
				}
				set
				{
					this._FATFISEARSIVIPTRAPDURUMKOD = value;
				}
			}

			public string FATFISEARSIVIPTRAPDURUMACIK
			{
				get
				{
					return this._FATFISEARSIVIPTRAPDURUMACIK;
				}
				set
				{
					this._FATFISEARSIVIPTRAPDURUMACIK = value;
				}
			}

			public string FATFISERPREF
			{
				get
				{
					return this._FATFISERPREF;
				}
				set
				{
					this._FATFISERPREF = value;
				}
			}

			/// <summary>
			/// Holds the DIRECTION text copied from the invoice header.
			/// </summary>
			public string FATFISTIP
			{
				get
				{
					return this._FATFISTIP;
				}
				set
				{
					this._FATFISTIP = value;
				}
			}

			public bool FATFISGUMRRUKIHRTARKONT
			{
				get
				{
					return this._FATFISGUMRRUKIHRTARKONT;
				}
				set
				{
					this._FATFISGUMRRUKIHRTARKONT = value;
				}
			}

			public string FATFISTELNO
			{
				get
				{
					return this._FATFISTELNO;
				}
				set
				{
					this._FATFISTELNO = value;
				}
			}

			public bool FATFISOKUNDUFLAG
			{
				get
				{
					return this._FATFISOKUNDUFLAG;
				}
				set
				{
					this._FATFISOKUNDUFLAG = value;
				}
			}

			/// <summary>
			/// FATFISETTN and FATFISEVRNO come from the invoice itself, not from its header: its
			/// UUID and its ID.
			/// </summary>
			public string FATFISETTN
			{
				get
				{
					return this._FATFISETTN;
				}
				set
				{
					this._FATFISETTN = value;
				}
			}

			public string FATFISEVRNO
			{
				get
				{
					return this._FATFISEVRNO;
				}
				set
				{
					this._FATFISEVRNO = value;
				}
			}

			/// <summary>
			/// Raw bytes of the invoice content. It is null when the list was fetched with
			/// HEADER_ONLY "Y".
			/// </summary>
			public byte[] XMLSTR
			{
				get
				{
					return this._XMLSTR;
				}
				set
				{
					this._XMLSTR = value;
				}
			}

			/// <summary>
			/// The backing fields are hidden from the debugger's variable windows. Each one stores
			/// the matching property above.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISGONDERICI;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISALICI;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISGONDERICIUNVAN;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISALICIUNVAN;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private DateTime _FATFISTAR;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _FATFISTARDURUM;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISGONDERICIETIKET;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISALICIETIKET;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISSENARYO;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISENTDURUM;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISENTDURUMACIK;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int _FATFISGIBKOD;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _FATFISGIBKODDURUM;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISGIBDURUMACIK;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISUYGYANITKOD;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISUYGYANITACIK;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private DateTime _FATFISENTTAR;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _FATFISENTTARDURUM;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISZARFID;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _FATFISINTSATIS;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _FATFISEARSIVINTSATIS;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private INVOICEHEADERINTERNETSALESDETAILS _FATFISINTSATDETAY;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISURTSERINO;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISGUMRUKREFNO;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISGUMRUKTESCILNO;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private DateTime _FATFISGUMRUKIHRTAR;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISFATTIP;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISGONTYPE;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISZARFUUID;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISEARSIVRAPTAR;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISRAPDURUMKOD;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISRAPDURUMACIK;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISEARSIVIPTALRAPZARFUUID;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISEARSIVIPTTAR;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISEARSIVIPTRAPDURUMKOD;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISEARSIVIPTRAPDURUMACIK;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISERPREF;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISTIP;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _FATFISGUMRRUKIHRTARKONT;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISTELNO;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool _FATFISOKUNDUFLAG;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISETTN;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string _FATFISEVRNO;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private byte[] _XMLSTR;
		}
	}
}
