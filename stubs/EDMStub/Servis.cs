// Stand-in for the integrator's e-Fatura and e-İrsaliye SOAP web service, which can't be had on
// this machine. It serves both services over HTTP on localhost (EFaturaEDM and EIrsaliyeEDM),
// reads each request with the library's own service types and answers from a data file: one
// account, invoices, despatch notes and registered users. Arguments: [port] [data file].
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using F = PrivaRex.SFaturaEDM;
using I = PrivaRex.SIrsaliyeEDM;

namespace EDMStub
{
    public class Hesap
    {
        public string KullaniciAdi { get; set; }
        public string Sifre { get; set; }
        public int Kontor { get; set; }
    }

    public class Servis : IDisposable
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> serilestiriciler = new ConcurrentDictionary<Type, XmlSerializer>();
        private static readonly ConcurrentDictionary<(Type, string), TypedMessageConverter> donusturuculer = new ConcurrentDictionary<(Type, string), TypedMessageConverter>();
        private readonly HttpListener dinleyici = new HttpListener();
        private readonly Hesap hesap;
        private readonly List<F.INVOICE> faturalar;
        private readonly List<I.DESPATCH> irsaliyeler;
        private readonly List<F.GIBUSER> kullanicilar;
        private readonly HashSet<string> oturumlar = new HashSet<string>();
        public readonly HashSet<string> OkunanIrsaliyeler = new HashSet<string>();

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
            string veriDosyasi = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "veri.xml");
            using var servis = new Servis(port, veriDosyasi);
            Console.WriteLine($"EDM stand-in on http://localhost:{port}/EFaturaEDM and /EIrsaliyeEDM, data {veriDosyasi}");
            Thread.Sleep(Timeout.Infinite);
        }

        public Servis(int port, string veriDosyasi)
        {
            XElement veri = XElement.Load(veriDosyasi);
            hesap = Oku<Hesap>(veri, "Hesap");
            faturalar = Oku<List<F.INVOICE>>(veri, "Faturalar");
            irsaliyeler = Oku<List<I.DESPATCH>>(veri, "Irsaliyeler");
            kullanicilar = Oku<List<F.GIBUSER>>(veri, "Kullanicilar");
            dinleyici.Prefixes.Add($"http://localhost:{port}/");
            dinleyici.Start();
            Task.Run(Dinle);
        }

        public void Dispose() => dinleyici.Close();

        private static XmlSerializer Serilestirici(Type tip) => serilestiriciler.GetOrAdd(tip, t => new XmlSerializer(t, new XmlRootAttribute("x")));

        private static T Oku<T>(XElement veri, string ad) => (T)Serilestirici(typeof(T)).Deserialize(new XElement(veri.Element(ad)) { Name = "x" }.CreateReader());

        /// <summary>
        /// Copies an object into a type of the same XML shape, such as a despatch header into an
        /// invoice header; elements the target lacks are dropped.
        /// </summary>
        private static T Cevir<T>(object kaynak)
        {
            var yazi = new StringWriter();
            Serilestirici(kaynak.GetType()).Serialize(yazi, kaynak);
            return (T)Serilestirici(typeof(T)).Deserialize(new StringReader(yazi.ToString()));
        }

        /// <summary>
        /// Serves one request at a time, so the data needs no locking.
        /// </summary>
        private async Task Dinle()
        {
            while (dinleyici.IsListening)
            {
                HttpListenerContext baglam;
                try
                {
                    baglam = await dinleyici.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                Cevapla(baglam);
            }
        }

        private void Cevapla(HttpListenerContext baglam)
        {
            string servis = baglam.Request.Url.AbsolutePath.Trim('/');
            string eylem = baglam.Request.Headers["SOAPAction"]?.Trim('"') ?? "";
            string islem = eylem.Substring(eylem.LastIndexOf('/') + 1);
            Console.WriteLine($"{servis} {islem}");
            Message cevap;
            try
            {
                var sozlesme = servis == "EFaturaEDM" ? typeof(F.EFaturaEDMPort) : typeof(I.EIrsaliyeEDMPort);
                var metot = sozlesme.GetMethod(islem);
                var okuyucu = XmlDictionaryReader.CreateDictionaryReader(XmlReader.Create(baglam.Request.InputStream));
                object istek = Donusturucu(metot.GetParameters()[0].ParameterType, eylem).FromMessage(Message.CreateMessage(okuyucu, int.MaxValue, MessageVersion.Soap11));
                cevap = Donusturucu(metot.ReturnType, eylem + "Response").ToMessage(Yanitla(istek), MessageVersion.Soap11);
            }
            catch (Exception ex)
            {
                Console.WriteLine("  fault: " + ex.Message);
                baglam.Response.StatusCode = 500;
                cevap = Message.CreateMessage(MessageVersion.Soap11, new FaultCode("Client"), ex.Message, (string)null);
            }
            // SOAP 1.1 carries the action in the HTTP header, not in the envelope.
            cevap.Headers.Action = null;
            baglam.Response.ContentType = "text/xml; charset=utf-8";
            using (var yazici = XmlDictionaryWriter.CreateTextWriter(baglam.Response.OutputStream))
            {
                cevap.WriteMessage(yazici);
            }
            baglam.Response.Close();
        }

        private static TypedMessageConverter Donusturucu(Type tip, string eylem) => donusturuculer.GetOrAdd((tip, eylem), a => TypedMessageConverter.Create(a.Item1, a.Item2, new XmlSerializerFormatAttribute()));

        private object Yanitla(object istek)
        {
            switch (istek)
            {
                case F.LoginRequest r:
                    return new F.LoginResponse { SESSION_ID = Giris(r.USER_NAME, r.PASSWORD) };
                case I.LoginRequest r:
                    return new I.LoginResponse { SESSION_ID = Giris(r.USER_NAME, r.PASSWORD) };
            }
            string oturum = ((dynamic)istek).REQUEST_HEADER.SESSION_ID;
            if (!oturumlar.Contains(oturum))
            {
                throw new FaultException("No open session.");
            }
            switch (istek)
            {
                case F.LogoutRequest:
                    oturumlar.Remove(oturum);
                    return new F.LogoutResponse();
                case I.LogoutRequest:
                    oturumlar.Remove(oturum);
                    return new I.LogoutResponse();
                case F.GetInvoiceRequest r:
                    return new F.GetInvoiceResponse { INVOICE = faturalar.Where(f => Uyar(r.INVOICE_SEARCH_KEY, f.HEADER, f.ID, f.UUID)).Select(f => Kopya(f, r.HEADER_ONLY)).ToArray() };
                case I.GetDespatchRequest r:
                    var anahtar = Cevir<F.GetInvoiceRequestINVOICE_SEARCH_KEY>(r.DESPATCH_SEARCH_KEY);
                    return new I.GetDespatchResponse { DESPATCH = irsaliyeler.Where(d => Uyar(anahtar, Cevir<F.INVOICEHEADER>(d.HEADER), d.ID, d.UUID) && (r.DESPATCH_SEARCH_KEY.READ_INCLUDED || !OkunanIrsaliyeler.Contains(d.UUID))).Select(d => Kopya(d, r.HEADER_ONLY)).ToArray() };
                case F.SendInvoiceResponseWithServerSignRequest r:
                    foreach (var f in faturalar.Where(f => r.INVOICE?.Any(g => g.UUID == f.UUID) == true))
                    {
                        f.HEADER.RESPONSE_CODE = r.STATUS;
                        f.HEADER.RESPONSE_DESCRIPTION = string.Join(" ", r.DESCRIPTION ?? new string[0]);
                        Console.WriteLine($"  invoice {f.ID} answered {r.STATUS}: {f.HEADER.RESPONSE_DESCRIPTION}");
                    }
                    return new F.SendInvoiceResponseWithServerSignResponse();
                case I.SendDespatchResponseWithServerSignRequest r:
                    foreach (var satir in r.DESPATCHLINERESPONSE ?? new I.DESPATCHLINERESPONSE[0])
                    {
                        foreach (var d in irsaliyeler.Where(d => d.UUID == satir.UUID))
                        {
                            d.HEADER.RESPONSE_CODE = satir.STATUS;
                            Console.WriteLine($"  despatch {d.ID} answered {satir.STATUS}");
                        }
                    }
                    return new I.SendDespatchResponseWithServerSignResponse();
                case F.MarkInvoiceRequest r:
                    foreach (var f in faturalar.Where(f => r.MARK.INVOICE?.Any(g => g.UUID == f.UUID) == true))
                    {
                        f.HEADER.MARKED = r.MARK.value == F.MarkInvoiceRequestMARKValue.READ;
                        Console.WriteLine($"  invoice {f.ID} marked {r.MARK.value}");
                    }
                    return new F.MarkInvoiceResponse();
                case I.MarkDespatchRequest r:
                    foreach (var d in irsaliyeler.Where(d => r.MARK.DESPATCH?.Any(g => g.UUID == d.UUID) == true))
                    {
                        if (r.MARK.value == I.MarkDespatchRequestMARKValue.READ)
                        {
                            OkunanIrsaliyeler.Add(d.UUID);
                        }
                        else
                        {
                            OkunanIrsaliyeler.Remove(d.UUID);
                        }
                        Console.WriteLine($"  despatch {d.ID} marked {r.MARK.value}");
                    }
                    return new I.MarkDespatchResponse();
                case F.CheckCounterRequest:
                    return new F.CheckCounterResponse { COUNTER_LEFT = hesap.Kontor };
                case I.CheckCounterRequest:
                    return new I.CheckCounterResponse { COUNTER_LEFT = hesap.Kontor };
                case F.CheckUserRequest r:
                    return new F.CheckUserResponse { USER = Kullanicilar(r.USER).ToArray() };
                case I.CheckUserRequest r:
                    return new I.CheckUserResponse { USER = Kullanicilar(Cevir<F.GIBUSER>(r.USER)).Select(Cevir<I.GIBUSER>).ToArray() };
                case I.SendDespatchRequest r:
                    irsaliyeler.AddRange(r.DESPATCH ?? new I.DESPATCH[0]);
                    Console.WriteLine($"  despatch sent by {r.SENDER?.vkn} {r.SENDER?.alias} to {r.RECEIVER?.vkn} {r.RECEIVER?.alias}: {r.DESPATCH?.Length ?? 0} document(s)");
                    return new I.SendDespatchResponse();
            }
            throw new FaultException("Unsupported request.");
        }

        private string Giris(string kullaniciAdi, string sifre)
        {
            if (kullaniciAdi != hesap.KullaniciAdi || sifre != hesap.Sifre)
            {
                throw new FaultException("Wrong user name or password.");
            }
            string oturum = Guid.NewGuid().ToString();
            oturumlar.Add(oturum);
            Console.WriteLine("  session " + oturum);
            return oturum;
        }

        /// <summary>
        /// A null search value does not filter.
        /// </summary>
        private static bool Esit(string aranan, string deger) => aranan == null || aranan == deger;

        private static bool Uyar(F.GetInvoiceRequestINVOICE_SEARCH_KEY k, F.INVOICEHEADER h, string id, string uuid) =>
            (!k.CR_START_DATESpecified || h.CDATE >= k.CR_START_DATE) && (!k.CR_END_DATESpecified || h.CDATE <= k.CR_END_DATE)
            && Esit(k.ID, id) && Esit(k.UUID, uuid) && Esit(k.SENDER, h.SENDER) && Esit(k.RECEIVER, h.RECEIVER) && Esit(k.DIRECTION, h.DIRECTION)
            && (string.IsNullOrEmpty(k.CONNECTORSTATUSDESCRIPTION) || k.CONNECTORSTATUSDESCRIPTION == h.STATUS_DESCRIPTION);

        /// <summary>
        /// The document as it is sent back; HEADER_ONLY "Y" leaves its CONTENT out.
        /// </summary>
        private static T Kopya<T>(T belge, string headerOnly)
        {
            dynamic kopya = Cevir<T>(belge);
            if (headerOnly == "Y")
            {
                kopya.CONTENT = null;
            }
            return kopya;
        }

        private IEnumerable<F.GIBUSER> Kullanicilar(F.GIBUSER aranan) => kullanicilar.Where(k => Esit(aranan?.IDENTIFIER, k.IDENTIFIER) && Esit(aranan?.TITLE, k.TITLE));
    }
}
