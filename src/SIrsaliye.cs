/*
 * Wraps a generated despatch web service client so despatch lists, read marks, replies, the
 * remaining counter and user lookups can be fetched and mapped to local models. The shared state
 * is the static Parameters.Header: Login stores the service's session id in it and LogOut sets it
 * back to "0", and every request sends that same header object. DoldurIrsaliyeModel,
 * OkunduIrsaliye, YanitlaIrsaliye, KalanKontor and DoldurKulListIrsaliye each log in, make their
 * calls and then log out. GetirIrsaliyeList, GetirKullaniciListIrsaliye and EIrsaliyeGonder do not
 * log in, so a caller must run Login first. If a call between Login and LogOut throws, LogOut is
 * not reached and the header keeps the session id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ObredexEntegratorCommon.Obredex.Ent.Data.Model.EIrsaliye;
using ObredexEntegratorCommon.Obredex.Ent.Common.Enums;
using PrivaRex.SIrsaliyeEDM;
using ObredexEntegratorCommon.Obredex.Ent.Data.Model.Kullanici;
using ObredexCommon.Islemler;

namespace PrivaRex
{
    public class SIrsaliye
    {
        /// <summary>
        /// Holds static values, so every SIrsaliye instance shares them. Header is one object that
        /// Login, LogOut and each request assign by reference, so a change made by one call is seen
        /// by the next.
        /// </summary>
        public class Parameters
        {
            public static string UserName { get; set; } = "<USERNAME>";
            public static string Password { get; set; } = "<PASSWORD>";
            public static string SecretKey { get; set; } = "";
            public static REQUEST_HEADERType Header { get; set; } = new REQUEST_HEADERType();
        }

        /// <summary>
        /// Replaced by Login with the client that completed the login, so later calls go through
        /// that instance.
        /// </summary>
        private EIrsaliyeEDMPortClient EdmIrsaliyeClient;
        private SqlConnection Baglan;

        public SIrsaliye()
        {
            EdmIrsaliyeClient = new EIrsaliyeEDMPortClient();
            Baglan = new SqlConnection(Command.Connection.ConnectionString);
        }

        public void Login()
        {
            try
            {
                // A fresh client is used for the login, and it is stored in EdmIrsaliyeClient only
                // after Login returns without throwing. If the login fails, the previous client
                // and header session stay in place.
                var clientNew = new EIrsaliyeEDMPortClient();
                var requestLogin = new LoginRequest();

                // Resets the session to "0" before the login request, so the request does not
                // carry a session left over from an earlier call.
                Parameters.Header.SESSION_ID = "0";
                Parameters.Header.CLIENT_TXN_ID = "0807c808-8270-4d59-82b4-4c445b013aa0";
                Parameters.Header.ACTION_DATE = DateTime.Now;
                // The Specified flag must be true or ACTION_DATE is left out of the request; the
                // same pattern applies to every *Specified flag below.
                Parameters.Header.ACTION_DATESpecified = true;
                Parameters.Header.REASON = "Test";
                Parameters.Header.APPLICATION_NAME = "ObredexTech Test";
                Parameters.Header.HOSTNAME = "host.example";
                Parameters.Header.CHANNEL_NAME = "EDM test company";
                Parameters.Header.COMPRESSED = "N";
                requestLogin.PASSWORD = Parameters.Password;
                requestLogin.REQUEST_HEADER = Parameters.Header;
                requestLogin.USER_NAME = Parameters.UserName;
                var responseLogin = clientNew.Login(requestLogin);

                EdmIrsaliyeClient = clientNew;
                // The session id from the response is stored in the shared header. Every later
                // request that assigns Parameters.Header sends it until LogOut resets it.
                Parameters.Header.SESSION_ID = responseLogin.SESSION_ID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void LogOut()
        {
            try
            {
                // Logout goes through a new client rather than EdmIrsaliyeClient, because the
                // session is identified only by the header's SESSION_ID.
                var clientNew = new EIrsaliyeEDMPortClient();
                var requestLogout = new LogoutRequest();

                // Only the header is changed and sent here. It keeps the open session's id, so the
                // service closes that session; SESSION_ID is "0" after the call, so any service
                // call made before the next Login carries no session.
                Parameters.Header.CLIENT_TXN_ID = "0807c808-8270-4d59-82b4-4c445b013aa0";
                Parameters.Header.ACTION_DATE = DateTime.Now;
                Parameters.Header.ACTION_DATESpecified = true;
                Parameters.Header.REASON = "Test";
                Parameters.Header.APPLICATION_NAME = "ObredexTech Test";
                Parameters.Header.HOSTNAME = "host.example";
                Parameters.Header.CHANNEL_NAME = "EDM test company";
                Parameters.Header.COMPRESSED = "N";
                requestLogout.REQUEST_HEADER = Parameters.Header;
                clientNew.Logout(requestLogout);
                Parameters.Header.SESSION_ID = "0";
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public DESPATCH[] GetirIrsaliyeList(DateTime BasTar, DateTime BitTar, Yon Yon, string IrsNo, string Gonderici, string Alıcı, string UUID, string HEADER_ONLY, DESPATCH_CONTENT_TYPE _type, string IrsaliyeDurum)
        {
            try
            {
                var requestIrsaliyeList = new GetDespatchRequest();
                var modelIrsaliyeSearchKey = new GetDespatchRequestDESPATCH_SEARCH_KEY();
                // Year 1900 or year 1 means no start date; year 1 is default(DateTime). In those
                // cases the Specified flag stays false and no start filter is sent. Example: new
                // DateTime(1900,1,1) → no CR_START_DATE; new DateTime(2000,1,1) → it is sent. The
                // non-short-circuit | still gives the same result.
                if (BasTar.Year == 1900 | BasTar.Year == 1)
                    modelIrsaliyeSearchKey.CR_START_DATESpecified = false;
                else
                {
                    modelIrsaliyeSearchKey.CR_START_DATE = BasTar;
                    modelIrsaliyeSearchKey.CR_START_DATESpecified = true;
                }
                if (BitTar.Year == 1900 | BitTar.Year == 1)
                    modelIrsaliyeSearchKey.CR_END_DATESpecified = false;
                else
                {
                    modelIrsaliyeSearchKey.CR_END_DATE = BitTar;
                    modelIrsaliyeSearchKey.CR_END_DATESpecified = true;
                }
                // IrsNo is not trimmed, so a value of spaces is sent as the ID. UUID, Gonderici
                // and Alıcı are trimmed, so passing null for any of them throws a
                // NullReferenceException.
                if (IrsNo != "")
                {
                    modelIrsaliyeSearchKey.ID = IrsNo;
                }
                if (UUID.Trim() != "")
                {
                    modelIrsaliyeSearchKey.UUID = UUID.Trim();
                }
                if (Gonderici.Trim() != "")
                {
                    modelIrsaliyeSearchKey.SENDER = Gonderici.Trim();
                }
                if (Alıcı.Trim() != "")
                {
                    modelIrsaliyeSearchKey.RECEIVER = Alıcı.Trim();
                }
                // Only Yon.Gelen maps to "IN"; every other Yon value searches "OUT".
                modelIrsaliyeSearchKey.DIRECTION = (Yon == Yon.Gelen ? "IN" : "OUT");
                modelIrsaliyeSearchKey.READ_INCLUDED = true;
                modelIrsaliyeSearchKey.READ_INCLUDEDSpecified = true;
                // The status filter is assigned even when empty. OkunduIrsaliye passes "" for it.
                modelIrsaliyeSearchKey.CONNECTORSTATUSDESCRIPTION = IrsaliyeDurum;

                requestIrsaliyeList.REQUEST_HEADER = Parameters.Header;
                requestIrsaliyeList.DESPATCH_SEARCH_KEY = modelIrsaliyeSearchKey;
                // When HEADER_ONLY is null or empty, neither it nor the content type is set, and
                // the service's defaults apply.
                if (!string.IsNullOrEmpty(HEADER_ONLY))
                {
                    requestIrsaliyeList.HEADER_ONLY = HEADER_ONLY;
                    requestIrsaliyeList.DESPATCH_CONTENT_TYPE = _type;
                }
                // Uses the client stored by the last Login, and the session currently in the
                // header.
                return EdmIrsaliyeClient.GetDespatch(requestIrsaliyeList);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public List<EIRSFIS> DoldurIrsaliyeModel(DateTime BasTar, DateTime BitTar, Yon Yon, string IrsNo, string Gonderici, string Alıcı, string UUID, string HEADER_ONLY, DESPATCH_CONTENT_TYPE _type, string IrsaliyeDurum)
        {
            try
            {
                // The login has to come first, because GetirIrsaliyeList does not log in and needs
                // a session in the header.
                Login();
                var listIrsaliye = new List<EIRSFIS>();
                DESPATCH[] dataIrsaliye = GetirIrsaliyeList(BasTar, BitTar, Yon, IrsNo, Gonderici, Alıcı, UUID, HEADER_ONLY, _type, IrsaliyeDurum);
                for (int i = 0; i < dataIrsaliye.Length; i++)
                {
                    var di = dataIrsaliye[i];
                    var h = di.HEADER;
                    // Copies the header fields of each despatch into one EIRSFIS, with UUID as
                    // ETTN and ID as document number. XMLSTR is null only when HEADER_ONLY is
                    // exactly "Y". With any other value, including empty, CONTENT.Value is read.
                    listIrsaliye.Add(new EIRSFIS()
                    {
                        IRSFISGONDERICI = h.SENDER,
                        IRSFISALICI = h.RECEIVER,
                        IRSFISGONDERICIUNVAN = h.SUPPLIER,
                        IRSFISALICIUNVAN = h.CUSTOMER,
                        IRSFISTAR = h.ISSUE_DATE,
                        IRSFISTARDURUM = h.ISSUE_DATESpecified1,
                        IRSFISGONDERICIETIKET = h.FROM,
                        IRSFISALICIETIKET = h.TO,
                        IRSFISSENARYO = h.PROFILEID,
                        IRSFISENTDURUM = h.STATUS,
                        IRSFISENTDURUMACIK = h.STATUS_DESCRIPTION,
                        IRSFISGIBKOD = h.GIB_STATUS_CODE,
                        IRSFISGIBKODDURUM = h.GIB_STATUS_CODESpecified1,
                        IRSFISGIBDURUMACIK = h.GIB_STATUS_DESCRIPTION,
                        IRSFISUYGYANITKOD = h.RESPONSE_CODE,
                        IRSFISUYGYANITACIK = h.RESPONSE_DESCRIPTION,
                        IRSFISENTTAR = h.CDATE,
                        IRSFISENTTARDURUM = h.CDATESpecified,
                        IRSFISZARFID = h.ENVELOPE_IDENTIFIER,
                        dESPATCHSERIAL_REQUESTEDField = h.DESPATCHSERIAL_REQUESTED,
                        IRSFISIRSTIP = h.DESPATCH_TYPE,
                        IRSFISGONTYPE = h.DESPATCH_SEND_TYPE,
                        IRSFISERPREF = h.ERP_REFERENCE,
                        IRSFISTIP = h.DIRECTION,
                        IRSFISETTN = di.UUID,
                        IRSFISEVRAKNO1 = di.ID,
                        XMLSTR = HEADER_ONLY == "Y" ? null : di.CONTENT.Value
                    });
                }
                // Logout runs only after every despatch has been mapped; an exception in the loop
                // skips it.
                LogOut();
                return listIrsaliye;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public bool OkunduIrsaliye(DateTime BasTar, DateTime BitTar, Yon Yon, string IrsNo, string Gonderici, string Alıcı, MarkDespatchRequestMARKValue OkunduBilgisi, string UUID)
        {
            try
            {
                Login();
                DESPATCH[] dataIrsaliye;
                MarkDespatchRequestMARK _mark = new MarkDespatchRequestMARK();
                MarkDespatchRequest requestOkunduIrsaliye = new MarkDespatchRequest();
                // Finds the despatches to mark with a header-only search over all content types
                // and no status filter. Every despatch that search returns is marked, so broad
                // criteria mark many documents.
                dataIrsaliye = GetirIrsaliyeList(BasTar, BitTar, Yon, IrsNo, Gonderici, Alıcı, UUID, "Y", DESPATCH_CONTENT_TYPE.ALL, "");
                // The mark value is the caller's OkunduBilgisi, and valueSpecified makes sure it
                // is serialized.
                _mark.value = OkunduBilgisi;
                _mark.valueSpecified = true;
                _mark.DESPATCH = dataIrsaliye;
                requestOkunduIrsaliye.REQUEST_HEADER = Parameters.Header;
                requestOkunduIrsaliye.MARK = _mark;
                EdmIrsaliyeClient.MarkDespatch(requestOkunduIrsaliye);
                LogOut();
                // Returns true whenever no exception was raised; a failed service call surfaces
                // only as an exception.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void YanitlaIrsaliye(DateTime BasTar, DateTime BitTar, Yon Yon, string UUID, base64Binary Content, string İslemOnayRed)
        {
            try
            {
                Login();
                SendDespatchResponseWithServerSignRequest requestIrsaliyeYanit = new SendDespatchResponseWithServerSignRequest();
                requestIrsaliyeYanit.REQUEST_HEADER = Parameters.Header;
                // Sends a single response line that pairs the given UUID with İslemOnayRed as its
                // STATUS. The service signs it server-side.
                requestIrsaliyeYanit.DESPATCHLINERESPONSE = new DESPATCHLINERESPONSE[] { new DESPATCHLINERESPONSE() { UUID = UUID, STATUS = İslemOnayRed } };
                EdmIrsaliyeClient.SendDespatchResponseWithServerSign(requestIrsaliyeYanit);
                LogOut();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int KalanKontor()
        {
            try
            {
                Login();
                var requestCheckCounter = new CheckCounterRequest();

                requestCheckCounter.REQUEST_HEADER = Parameters.Header;
                // The counter is read within the session opened just above, and the value is taken
                // from the response after logout.
                var responseCheckCounter = EdmIrsaliyeClient.CheckCounter(requestCheckCounter);
                LogOut();
                return responseCheckCounter.COUNTER_LEFT;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Does not log in, so it needs a session from an earlier Login, as DoldurKulListIrsaliye
        /// provides. Each filter is set only when it is non-blank after trimming, but the untrimmed
        /// value is sent. Example: " 123 " is sent as " 123 ". Null arguments throw on Trim.
        /// </summary>
        public GIBUSER[] GetirKullaniciListIrsaliye(string KulTcVkn, string KulUnvan)
        {
            try
            {
                CheckUserRequest requestKullaniciList = new CheckUserRequest();
                GIBUSER modelKulUser = new GIBUSER();
                if (KulTcVkn.Trim() != "")
                {
                    modelKulUser.IDENTIFIER = KulTcVkn;
                }
                if (KulUnvan.Trim() != "")
                {
                    modelKulUser.TITLE = KulUnvan;
                }
                requestKullaniciList.REQUEST_HEADER = Parameters.Header;
                requestKullaniciList.USER = modelKulUser;
                return EdmIrsaliyeClient.CheckUser(requestKullaniciList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<KullaniciModel> DoldurKulListIrsaliye(string KullaniciTCVKN, string KullaniciUnvan)
        {
            try
            {
                Login();
                List<KullaniciModel> listKul = new List<KullaniciModel>();
                // Runs inside the session opened above. Each returned GIBUSER becomes one
                // KullaniciModel in the same order.
                var dataKulList = GetirKullaniciListIrsaliye(KullaniciTCVKN, KullaniciUnvan);
                for (int i = 0; i < dataKulList.Length; i++)
                {
                    var di = dataKulList[i];
                    listKul.Add(new KullaniciModel()
                    {
                        KULVKN = di.IDENTIFIER,
                        KULUNVAN = di.TITLE,
                        KULURN = di.ALIAS,
                        KULTIPI = di.TYPE,
                        KULEIRSKAYITTAR = di.REGISTER_TIME,
                        KULKYTBIRIM = di.UNIT,
                        KULETIKETOLUSTURMATAR = di.ALIAS_CREATION_TIME,
                        KULETIKETIPTALTAR = di.ALIAS_REMOVAL_TIME
                    });
                }
                LogOut();
                return listKul;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends a request with fixed sender and receiver identifiers and aliases, a null DESPATCH
        /// and the current header. It does not log in, so the header must already hold a session.
        /// </summary>
        public SendDespatchResponse EIrsaliyeGonder()
        {
            try
            {
                var irsaliyeNew = new SendDespatchRequest();
                var sender = new SendDespatchRequestSENDER() { vkn = "1234567890", alias = "urn:mail:sender@company.example" };
                var receiver = new SendDespatchRequestRECEIVER() { vkn = "5555551183", alias = "urn:mail:defaultgb@edmbilisim.com.tr" };

                irsaliyeNew.REQUEST_HEADER = Parameters.Header;
                irsaliyeNew.SENDER = sender;
                irsaliyeNew.RECEIVER = receiver;
                irsaliyeNew.DESPATCH = null;

                return EdmIrsaliyeClient.SendDespatch(irsaliyeNew);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
