/*
 * Plain data carriers with no behaviour of their own: a two-value document direction, a
 * registered-user row, a despatch-note row that keeps its raw XML, and a static holder for one
 * shared SqlConnection.
 */
using System;
using System.Data.SqlClient;

namespace ObredexEntegratorCommon.Obredex.Ent.Common.Enums
{
    /// <summary>
    /// Direction of a document: Gelen is incoming, Giden outgoing.
    /// </summary>
    public enum Yon
    {
        /// <summary>
        /// Gelen is 0, so a Yon field left at its default means incoming.
        /// </summary>
        Gelen,
        Giden
    }
}

namespace ObredexEntegratorCommon.Obredex.Ent.Data.Model.Kullanici
{
    /// <summary>
    /// A registered e-document user as the service's GIBUSER reports it.
    /// </summary>
    public class KullaniciModel
    {
        public string KULVKN { get; set; }
        public string KULUNVAN { get; set; }
        public string KULURN { get; set; }
        public string KULTIPI { get; set; }
        /// <summary>
        /// The date properties are plain DateTime, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime KULEIRSKAYITTAR { get; set; }
        public string KULKYTBIRIM { get; set; }
        public DateTime KULETIKETOLUSTURMATAR { get; set; }
        public DateTime KULETIKETIPTALTAR { get; set; }
    }
}

namespace ObredexEntegratorCommon.Obredex.Ent.Data.Model.EIrsaliye
{
    /// <summary>
    /// One despatch note, mapped from the service's DESPATCH and its header.
    /// </summary>
    public class EIRSFIS
    {
        public string IRSFISGONDERICI { get; set; }
        public string IRSFISALICI { get; set; }
        public string IRSFISGONDERICIUNVAN { get; set; }
        public string IRSFISALICIUNVAN { get; set; }
        public DateTime IRSFISTAR { get; set; }
        public bool IRSFISTARDURUM { get; set; }
        public string IRSFISGONDERICIETIKET { get; set; }
        public string IRSFISALICIETIKET { get; set; }
        public string IRSFISSENARYO { get; set; }
        public string IRSFISENTDURUM { get; set; }
        public string IRSFISENTDURUMACIK { get; set; }
        /// <summary>
        /// IRSFISGIBKOD is a non-nullable int, so a code that was never set reads as 0.
        /// </summary>
        public int IRSFISGIBKOD { get; set; }
        public bool IRSFISGIBKODDURUM { get; set; }
        public string IRSFISGIBDURUMACIK { get; set; }
        public string IRSFISUYGYANITKOD { get; set; }
        public string IRSFISUYGYANITACIK { get; set; }
        public DateTime IRSFISENTTAR { get; set; }
        public bool IRSFISENTTARDURUM { get; set; }
        public string IRSFISZARFID { get; set; }
        public string dESPATCHSERIAL_REQUESTEDField { get; set; }
        public string IRSFISIRSTIP { get; set; }
        public string IRSFISGONTYPE { get; set; }
        public string IRSFISERPREF { get; set; }
        public string IRSFISTIP { get; set; }
        public string IRSFISETTN { get; set; }
        public string IRSFISEVRAKNO1 { get; set; }
        /// <summary>
        /// XMLSTR stays null until content bytes are assigned, which is why the sample program
        /// reads its length through ?.
        /// </summary>
        public byte[] XMLSTR { get; set; }
    }
}

namespace ObredexCommon.Islemler
{
    /// <summary>
    /// The application's shared database connection; SIrsaliye reads its connection string.
    /// </summary>
    public static class Command
    {
        /// <summary>
        /// The initializer creates one connection with no connection string when the type loads. It
        /// must be given one, or be replaced through the setter, before it is opened, and every
        /// user of Command shares that single instance.
        /// </summary>
        public static SqlConnection Connection { get; set; } = new SqlConnection();
    }
}
