// Runs each job of the library once against the EDM service, by default the stand-in on
// localhost (PRIVAREX_EDM_URL points elsewhere), and prints what came back.
using System;
using System.Globalization;
using ObredexEntegratorCommon.Obredex.Ent.Common.Enums;
using PrivaRex;
using F = PrivaRex.SFaturaEDM;
using I = PrivaRex.SIrsaliyeEDM;

// Setting the culture first makes every date and number interpolated into the lines printed below,
// such as FATFISTAR, appear in Turkish format.
CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
// UserName and Password go on the static Parameters of each class, so they apply to every instance
// made afterwards and are in place before the first Login.
SFatura.Parameters.UserName = SIrsaliye.Parameters.UserName = "demo.user";
SFatura.Parameters.Password = SIrsaliye.Parameters.Password = "Demo.2026";
// The same DateTime.MinValue is passed as both the start and the end date of every listing, answer
// and mark call below.
DateTime tarihYok = DateTime.MinValue;

var fatura = new SFatura();
// This session is opened only to print its SESSION_ID, read back from the static
// Parameters.Header, and is closed again before the jobs that follow.
fatura.Login();
Console.WriteLine("e-Fatura session: " + SFatura.Parameters.Header.SESSION_ID);
fatura.LogOut();
// Prints one line per incoming invoice; XMLSTR?.Length is null when there are no XML bytes, and a
// null prints as nothing before the word bytes.
void FaturalariYaz(string baslik)
{
    Console.WriteLine(baslik);
    // Only the direction Yon.Gelen and the content type ALL are given; every text filter and the
    // last argument are empty strings.
    foreach (var f in fatura.DoldurFaturaModel(tarihYok, tarihYok, Yon.Gelen, "", "", "", "", "", F.INVOICE_CONTENT_TYPE.ALL, ""))
    {
        Console.WriteLine($"  {f.FATFISEVRNO} {f.FATFISTAR} {f.FATFISGONDERICIUNVAN}: {f.FATFISENTDURUM}, answer '{f.FATFISUYGYANITKOD} {f.FATFISUYGYANITACIK}', read {f.FATFISOKUNDUFLAG}, {f.XMLSTR?.Length} bytes");
    }
}
// Listing before and after the answer and mark calls lets the answer and read columns of the same
// invoices be compared.
FaturalariYaz("Incoming invoices:");
fatura.YanitlaFatura(tarihYok, tarihYok, Yon.Gelen, "KAR2026000000202", "KABUL", new[] { "Uygun" }, "", "", F.INVOICE_CONTENT_TYPE.ALL);
fatura.OkunduFATURA(tarihYok, tarihYok, Yon.Gelen, "ANA2026000000101", "", "", F.MarkInvoiceRequestMARKValue.READ, "", "Y", F.INVOICE_CONTENT_TYPE.ALL);
FaturalariYaz("After accepting KAR2026000000202 and marking ANA2026000000101 read:");
Console.WriteLine("e-Fatura credit left: " + fatura.KalanKontor());
// The first argument is 1234567801 and the second is empty; the e-İrsaliye lookup at the end does
// the reverse, an empty first argument and a title second.
foreach (var k in fatura.DoldurKulListFatura("1234567801", ""))
{
    Console.WriteLine($"e-Fatura user: {k.KULVKN} {k.KULUNVAN} {k.KULURN} since {k.KULEIRSKAYITTAR}");
}

var irsaliye = new SIrsaliye();
irsaliye.Login();
Console.WriteLine("e-İrsaliye session: " + SIrsaliye.Parameters.Header.SESSION_ID);
Console.WriteLine("Despatch sent, answer: " + irsaliye.EIrsaliyeGonder());
irsaliye.LogOut();
void IrsaliyeleriYaz(string baslik)
{
    Console.WriteLine(baslik);
    foreach (var d in irsaliye.DoldurIrsaliyeModel(tarihYok, tarihYok, Yon.Gelen, "", "", "", "", "", I.DESPATCH_CONTENT_TYPE.ALL, ""))
    {
        Console.WriteLine($"  {d.IRSFISEVRAKNO1} {d.IRSFISETTN} {d.IRSFISTAR} {d.IRSFISGONDERICIUNVAN}: {d.IRSFISENTDURUM}, answer '{d.IRSFISUYGYANITKOD}'");
    }
}
IrsaliyeleriYaz("Incoming despatches:");
// The despatch is given by a UUID-shaped value rather than a number, with null for the argument
// that comes before the status KABUL.
irsaliye.YanitlaIrsaliye(tarihYok, tarihYok, Yon.Gelen, "7c2d3e4f-0012-4b9f-8e4d-7a1b2c3d4e12", null, "KABUL");
// Every id argument is empty here, and whatever the call returns is printed as it is.
Console.WriteLine("Marked read: " + irsaliye.OkunduIrsaliye(tarihYok, tarihYok, Yon.Gelen, "", "", "", I.MarkDespatchRequestMARKValue.READ, ""));
IrsaliyeleriYaz("After accepting KRI2026000000012:");
Console.WriteLine("e-İrsaliye credit left: " + irsaliye.KalanKontor());
foreach (var k in irsaliye.DoldurKulListIrsaliye("", "DEMO TİCARET LTD. ŞTİ."))
{
    Console.WriteLine($"e-İrsaliye user: {k.KULVKN} {k.KULUNVAN} {k.KULURN}");
}
