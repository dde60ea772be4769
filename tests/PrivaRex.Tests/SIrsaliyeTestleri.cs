/*
 * Runs the same kinds of checks on the despatch client, reading results back through searches and
 * through the set of read ids kept by Servis. The Ara helper fixes the content type and leaves the
 * unnamed filters empty. It varies only dates, direction, number, UUID and the header-only flag.
 * The mark tests inspect Servis.OkunanIrsaliyeler directly, and the send test checks that a
 * session must be open before a despatch can be sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using ObredexEntegratorCommon.Obredex.Ent.Common.Enums;
using ObredexEntegratorCommon.Obredex.Ent.Data.Model.EIrsaliye;
using PrivaRex.SIrsaliyeEDM;
using Xunit;

namespace PrivaRex.Tests
{
    public class SIrsaliyeTestleri : ServisTesti
    {
        /// <summary>
        /// UUIDs of the two incoming despatches, used both to filter searches and to check the read
        /// set.
        /// </summary>
        private const string AnadoluUuid = "7c2d3e4f-0011-4b9f-8e4d-7a1b2c3d4e11";
        private const string KaradenizUuid = "7c2d3e4f-0012-4b9f-8e4d-7a1b2c3d4e12";

        private static List<EIRSFIS> Ara(DateTime basTar, DateTime bitTar, Yon yon, string irsNo = "", string uuid = "", string headerOnly = "") =>
            new SIrsaliye().DoldurIrsaliyeModel(basTar, bitTar, yon, irsNo, "", "", uuid, headerOnly, DESPATCH_CONTENT_TYPE.ALL, "");

        private static IEnumerable<string> Numaralar(List<EIRSFIS> liste) => liste.Select(d => d.IRSFISEVRAKNO1);

        [Fact]
        public void Oturum_AcilirKapanir_YanlisSifreyleAcilmaz()
        {
            var irsaliye = new SIrsaliye();
            irsaliye.Login();
            Assert.NotEqual("0", SIrsaliye.Parameters.Header.SESSION_ID);
            irsaliye.LogOut();
            Assert.Equal("0", SIrsaliye.Parameters.Header.SESSION_ID);
            SIrsaliye.Parameters.Password = "yanlış";
            Assert.Throws<FaultException>(irsaliye.Login);
        }

        [Fact]
        public void IrsaliyeArama_GelenIrsaliyeleriEsler()
        {
            var liste = Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen);
            Assert.Equal(new[] { "ANI2026000000011", "KRI2026000000012" }, Numaralar(liste));
            var irsaliye = liste[0];
            Assert.Equal(AnadoluUuid, irsaliye.IRSFISETTN);
            Assert.Equal("Anadolu Gıda A.Ş.", irsaliye.IRSFISGONDERICIUNVAN);
            Assert.Equal(new DateTime(2026, 11, 3, 8, 30, 0), irsaliye.IRSFISTAR);
            Assert.True(irsaliye.IRSFISTARDURUM);
            Assert.True(irsaliye.IRSFISGIBKODDURUM);
            Assert.True(irsaliye.IRSFISENTTARDURUM);
            // In this data the serial field is the three-letter prefix of the number, "ANI" from
            // "ANI2026000000011".
            Assert.Equal("ANI", irsaliye.dESPATCHSERIAL_REQUESTEDField);
            Assert.Equal("SEVK", irsaliye.IRSFISIRSTIP);
            Assert.Equal("<DespatchAdvice><ID>ANI2026000000011</ID></DespatchAdvice>", Encoding.UTF8.GetString(irsaliye.XMLSTR));
        }

        [Fact]
        public void IrsaliyeArama_SuzgecleriUygular()
        {
            // An end date of 2026-11-30 keeps only the first despatch.
            Assert.Equal(new[] { "ANI2026000000011" }, Numaralar(Ara(DateTime.MinValue, new DateTime(2026, 11, 30), Yon.Gelen)));
            // The UUID is padded with spaces and still matches exactly one despatch.
            Assert.Equal(new[] { "KRI2026000000012" }, Numaralar(Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, uuid: " " + KaradenizUuid + " ")));
            Assert.Equal(new[] { "DMI2026000000013" }, Numaralar(Ara(DateTime.MinValue, DateTime.MinValue, Yon.Giden)));
            Assert.All(Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, headerOnly: "Y"), d => Assert.Null(d.XMLSTR));
            Assert.Empty(Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, irsNo: "YOK2026000000000"));
        }

        [Fact]
        public void IrsaliyeOkundu_OkunduVeOkunmadiIsaretler()
        {
            var irsaliye = new SIrsaliye();
            // With every filter empty, READ marks both incoming despatches. The set is sorted
            // before comparing, so the order in which they were stored doesn't matter.
            Assert.True(irsaliye.OkunduIrsaliye(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, "", "", "", MarkDespatchRequestMARKValue.READ, ""));
            Assert.Equal(new[] { AnadoluUuid, KaradenizUuid }, Servis.OkunanIrsaliyeler.OrderBy(u => u));
            // UNREAD with one UUID removes only that entry and leaves Karadeniz marked as read.
            Assert.True(irsaliye.OkunduIrsaliye(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, "", "", "", MarkDespatchRequestMARKValue.UNREAD, AnadoluUuid));
            Assert.Equal(new[] { KaradenizUuid }, Servis.OkunanIrsaliyeler);
        }

        [Fact]
        public void IrsaliyeYanitla_DurumKaydedilir()
        {
            // Replies by UUID with a null argument and "KABUL". Only that despatch gets the reply
            // code, and the other stays null.
            new SIrsaliye().YanitlaIrsaliye(DateTime.MinValue, DateTime.MinValue, Yon.Gelen, KaradenizUuid, null, "KABUL");
            Assert.Equal(new string[] { null, "KABUL" }, Ara(DateTime.MinValue, DateTime.MinValue, Yon.Gelen).Select(d => d.IRSFISUYGYANITKOD));
        }

        [Fact]
        public void KalanKontor_HesabinKontorunuVerir()
        {
            Assert.Equal(250, new SIrsaliye().KalanKontor());
        }

        [Fact]
        public void KullaniciListesi_UnvanlaBulur()
        {
            // Title lookup with an empty tax number returns exactly one user.
            var kullanici = Assert.Single(new SIrsaliye().DoldurKulListIrsaliye("", "DEMO TİCARET LTD. ŞTİ."));
            Assert.Equal("1234567890", kullanici.KULVKN);
            Assert.Equal("urn:mail:defaultpk@demoticaret.example", kullanici.KULURN);
            Assert.Equal(new DateTime(2021, 1, 4, 12, 0, 0), kullanici.KULETIKETOLUSTURMATAR);
        }

        [Fact]
        public void IrsaliyeGonder_AcikOturumIster()
        {
            var irsaliye = new SIrsaliye();
            // Sending before Login must raise a FaultException. After Login the same call returns
            // a result.
            Assert.Throws<FaultException>(() => irsaliye.EIrsaliyeGonder());
            irsaliye.Login();
            Assert.NotNull(irsaliye.EIrsaliyeGonder());
            irsaliye.LogOut();
        }
    }
}
