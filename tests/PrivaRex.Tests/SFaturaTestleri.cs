/*
 * Runs the invoice client against a test service inherited from ServisTesti and checks each
 * operation's end result. Covered operations are session open and close, search with its filters,
 * reply, read marks, remaining credit and user lookup. Searches go through the Ara helper, and
 * most assertions compare invoice numbers in the order they are returned. The reply and mark tests
 * change invoices and then search again to see the stored result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text;
using ObredexEntegratorCommon.Obredex.Ent.Common.Enums;
using PrivaRex.SFaturaEDM;
using Xunit;

namespace PrivaRex.Tests
{
    public class SFaturaTestleri : ServisTesti
    {
        /// <summary>
        /// Always passes INVOICE_CONTENT_TYPE.ALL and empty strings for the two unnamed arguments,
        /// so each test varies only dates, direction, number, sender, the header-only flag and
        /// status.
        /// </summary>
        private static List<SFatura.EFATFIS> Ara(DateTime basTar, DateTime bitTar, Yon yon, string fatNo = "", string gonderici = "", string headerOnly = "", string durum = "") =>
            new SFatura().DoldurFaturaModel(basTar, bitTar, yon, fatNo, gonderici, "", "", headerOnly, INVOICE_CONTENT_TYPE.ALL, durum);

        /// <summary>
        /// Projects to invoice numbers so a whole result list can be checked, order included, with
        /// one Assert.Equal.
        /// </summary>
        private static IEnumerable<string> Numaralar(List<SFatura.EFATFIS> liste) => liste.Select(f => f.FATFISEVRNO);

        [Fact]
        public void Oturum_AcilirKapanir_YanlisSifreyleAcilmaz()
        {
            var fatura = new SFatura();
            // A successful login must replace the "0" session id, and LogOut must set it back to
            // "0".
            fatura.Login();
            Assert.NotEqual("0", SFatura.Parameters.Header.SESSION_ID);
            fatura.LogOut();
            Assert.Equal("0", SFatura.Parameters.Header.SESSION_ID);
            // Changes the shared static parameters, so the next Login must fail with a
            // FaultException from the service.
            SFatura.Parameters.Password = "yanlış";
            Assert.Throws<FaultException>(fatura.Login);
        }

        [Fact]
        public void FaturaArama_GelenFaturalariSirasiylaEsler()
        {
            // MinValue for both dates returns every incoming invoice, so no date filter is in
            // effect.
            var liste = Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen);
            Assert.Equal(new[] { "ANA2026000000101", "KAR2026000000202" }, Numaralar(liste));
            var fatura = liste[0];
            Assert.Equal("5b1f2c3e-0101-4a8e-9d3c-6f0e1a2b3c01", fatura.FATFISETTN);
            Assert.Equal("1234567801", fatura.FATFISGONDERICI);
            Assert.Equal("Demo Ticaret Ltd. Şti.", fatura.FATFISALICIUNVAN);
            Assert.Equal("urn:mail:defaultgb@anadolugida.example", fatura.FATFISGONDERICIETIKET);
            // The issue date loses its fractional seconds on the way through text.
            Assert.Equal(new DateTime(2026, 11, 2, 10, 15, 30), fatura.FATFISTAR);
            // The date flag is true here because the issue date was parsed.
            Assert.True(fatura.FATFISTARDURUM);
            Assert.Equal(1300, fatura.FATFISGIBKOD);
            Assert.Equal(new DateTime(2026, 11, 2, 10, 20, 0), fatura.FATFISENTTAR);
            Assert.Equal("IN", fatura.FATFISTIP);
            Assert.Equal(new DateTime(2026, 11, 5), fatura.FATFISGUMRUKIHRTAR);
            // Only the first invoice carries a customs date, so the flag is true for it and false
            // for the second.
            Assert.True(fatura.FATFISGUMRRUKIHRTARKONT);
            Assert.False(liste[1].FATFISGUMRRUKIHRTARKONT);
            Assert.Equal("<Invoice><ID>ANA2026000000101</ID></Invoice>", Encoding.UTF8.GetString(fatura.XMLSTR));
            // Repeats the search under en-US, so the date text must be read the same way whatever
            // the current culture is.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Assert.Equal(new DateTime(2026, 11, 2, 10, 15, 30), Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen)[0].FATFISTAR);
        }

        [Fact]
        public void FaturaArama_SuzgecleriUygular()
        {
            // 1900-01-01 acts as "no bound" in the same way MinValue does.
            var yok = new DateTime(1900, 1, 1);
            // A start of 2026-12-01 leaves only the later invoice, and an end of 2026-11-30 leaves
            // only the November one.
            Assert.Equal(new[] { "KAR2026000000202" }, Numaralar(Ara(new DateTime(2026, 12, 1), yok, Yon.Gelen)));
            Assert.Equal(new[] { "ANA2026000000101" }, Numaralar(Ara(yok, new DateTime(2026, 11, 30), Yon.Gelen)));
            // A sender that is only spaces filters nothing, and a padded tax number still matches,
            // so the sender is trimmed first.
            Assert.Equal(2, Ara(yok, yok, Yon.Gelen, gonderici: "  ").Count);
            Assert.Equal(new[] { "KAR2026000000202" }, Numaralar(Ara(yok, yok, Yon.Gelen, gonderici: " 9876543201 ")));
            Assert.Equal(new[] { "KAR2026000000202" }, Numaralar(Ara(yok, yok, Yon.Gelen, durum: "WAIT_APPLICATION_RESPONSE")));
            Assert.Equal(new[] { "DEM2026000000303" }, Numaralar(Ara(yok, yok, Yon.Giden)));
            // With header-only "Y" no XML body is returned for any invoice.
            Assert.All(Ara(yok, yok, Yon.Gelen, headerOnly: "Y"), fatura => Assert.Null(fatura.XMLSTR));
            Assert.Empty(Ara(yok, yok, Yon.Gelen, fatNo: "YOK2026000000000"));
        }

        [Fact]
        public void FaturaYanitla_DurumVeAciklamaKaydedilir()
        {
            // Rejects the second invoice. The test expects its two description words to be stored
            // joined by one space as "Fiyat hatalı", while the first invoice keeps a null reply
            // code.
            new SFatura().YanitlaFatura(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, "KAR2026000000202", "RED", new[] { "Fiyat", "hatalı" }, "", "", INVOICE_CONTENT_TYPE.ALL);
            var liste = Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen);
            Assert.Null(liste[0].FATFISUYGYANITKOD);
            Assert.Equal("RED", liste[1].FATFISUYGYANITKOD);
            Assert.Equal("Fiyat hatalı", liste[1].FATFISUYGYANITACIK);
        }

        [Fact]
        public void FaturaOkundu_OkunduVeOkunmadiIsaretler()
        {
            var fatura = new SFatura();
            // Marking one number as read changes only that invoice's flag.
            Assert.True(fatura.OkunduFATURA(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, "ANA2026000000101", "", "", MarkInvoiceRequestMARKValue.READ, "", "Y", INVOICE_CONTENT_TYPE.ALL));
            Assert.Equal(new[] { true, false }, Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen).Select(f => f.FATFISOKUNDUFLAG));
            // An empty invoice number applies UNREAD to every incoming invoice.
            fatura.OkunduFATURA(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, "", "", "", MarkInvoiceRequestMARKValue.UNREAD, "", "Y", INVOICE_CONTENT_TYPE.ALL);
            Assert.All(Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen), f => Assert.False(f.FATFISOKUNDUFLAG));
        }

        [Fact]
        public void KalanKontor_HesabinKontorunuVerir()
        {
            Assert.Equal(250, new SFatura().KalanKontor());
        }

        [Fact]
        public void KullaniciListesi_KimlikYaDaUnvanlaBulur()
        {
            var fatura = new SFatura();
            // A tax number with an empty title must find exactly one user.
            var kullanici = Assert.Single(fatura.DoldurKulListFatura("1234567801", ""));
            Assert.Equal("ANADOLU GIDA A.Ş.", kullanici.KULUNVAN);
            Assert.Equal("urn:mail:defaultpk@anadolugida.example", kullanici.KULURN);
            Assert.Equal(new DateTime(2019, 3, 1, 10, 0, 0), kullanici.KULEIRSKAYITTAR);
            // A blank tax number falls back to lookup by the exact upper-case title.
            Assert.Equal("9876543201", Assert.Single(fatura.DoldurKulListFatura(" ", "KARADENİZ TEKSTİL A.Ş.")).KULVKN);
        }
    }
}
