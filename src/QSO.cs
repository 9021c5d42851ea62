/*
 * Holds one logged contact and turns its raw fields into display strings, ADIF QSL values and
 * call-sign checks. A QSO is built with defaults or copied from another; Load then fills it from
 * the Database by id, and Save adds it when id is 0 and otherwise changes the stored record.
 * CompareTo returns 0 when every compared field matches and 1 otherwise; it leaves out id,
 * distance and loaded. Every string field starts as "" so the derived properties can compare and
 * concatenate without null checks.
 */
using System;using System.Text.RegularExpressions;
namespace AmateurRadioLog{  public class QSO {
#region Instanz-Variablen, Konstruktor
/// <summary>
/// Each empty part drops its slash: cept "XY", call "AB1CD", ext "P" give "XY/AB1CD/P"; with cept
/// and ext empty only "AB1CD" remains.
/// </summary>
public int id;public string call;public string fullcall{get{return (cept!=""?(cept+"/"):"") +call+(ext !=""?("/"+ext):"");}}
#region Standardfelder
public string ext;public string cept;public string date;public string timestart;public string timeend;
public string mode;
/// <summary>
/// band checks the ranges in order and returns the first match, 0 for an unset freq and -1 for
/// anything outside every range; freq 14.2 gives band 14, which formattedband shows as "20 m  ".
/// The static precision sets how many decimals formattedfreq prints. classicCall needs a one- or
/// two-character prefix (letters, digit-letter or letter-digit), then one digit, then one to three
/// letters, so "AB1CD" matches and "AB1CDEF" does not.
/// </summary>
public double freq;public int band{get{if(freq==0)return 0;if(freq>=0.1357 && freq<=0.1378)return 1;if(freq==1.8 || freq>=1.81 && freq<=2) return 2;if(freq>=3.5 && freq<=3.8)return 3;if(freq>=5.2 && freq<=5.5)return 5;if(freq>=7 && freq<=7.2)return 7;if(freq==10 || freq>= 10.1 && freq<=10.15)return 10;if(freq>=14 && freq<=14.35)return 14;if(freq==18 || freq>=18.068 && freq<=18.168)return 18;if(freq>=21 && freq<=21.45)return 21;if(freq==24 || freq>=24.89 && freq<=24.99)return 24;if(freq>=28 && freq<=29.7)return 28;if(freq>=50 && freq<=52)return 50;if(freq>=70 && freq<=70.5)return 70;if(freq>=144 && freq<=146 )return 144;if(freq>=430 && freq<=440)return 430;if(freq>=1240 && freq<=1325)return 1240;if(freq>=2310&& freq<=2450 )return 2310;if(freq>=3400 && freq<=3475 )return 3400;if(freq>=5650 && freq<=5850)return 5650;if(freq>=10000 && freq<=10500)return 10000;if(freq>=24000 && freq<=24250)return 24000;if(freq>=47000 && freq<=47200)return 47000;if(freq>=75500  && freq<=81000)return 75500;if(freq>=100000)return 100000;return -1;}}public string formattedband{get{switch(band){case 0 : return "";case 1 : return "2,2 km";case 2 : return "160 m  ";case 3 : return "80 m  ";case 5 : return "60 m  ";case 7 : return "40 m  ";case 10 : return "30 m  ";case 14 : return "20 m  ";case 18 : return "17 m  ";case 21 : return "15 m  "; case 24 : return "12 m  ";case 28 : return "10 m  ";case 50 : return "6 m  ";case 70 : return "4 m  ";case 144 : return "2 m  ";case 430 : return "70 cm";case 1240 : return "23 cm";case 2310 : return "13 cm";case 3400 : return "9 cm";case 5650 : return "6 cm";case 10000 : return "3 cm";case 24000 : return "1,2 cm";case 47000 : return "6 mm";case 75500 : return "4 mm";case 100000 : return ";-)";default : return " \u2014\u2014\u2014";}}}public static ushort precision=4;public bool classicCall{get{return System.Text.RegularExpressions.Regex.IsMatch(call,patternClassicCall);}}const string patternClassicCall="^([A-Za-z]{1,2}|[0-9][A-Za-z]|[A-Za-z][0-9])[0-9][A-Za-z]{1,3}$";public static bool classicCallStatic(string call){return System.Text.RegularExpressions.Regex.IsMatch(call,patternClassicCall);}
/// <summary>
/// The pattern is true when the call starts with D or d followed by the digit zero, when the third
/// character is the letter O, or when a zero follows the first digit, as in "AB10C".
/// </summary>
public bool possibleCallTypo{get{return System.Text.RegularExpressions.Regex.IsMatch(call,patternPossibleCallTypo);}}const string patternPossibleCallTypo="^[Dd]0|^[A-Za-z]{2}[Oo]|^[A-Za-z]{2}[0-9][A-Za-z]{0,2}[0][A-Za-z]{0,2}$";public static bool possibleCallTypoStatic(string call){return System.Text.RegularExpressions.Regex.IsMatch(call,patternPossibleCallTypo);}
/// <summary>
/// formatteddate returns "" when date cannot be parsed. formattedfreq pads the end so values with
/// fewer decimals line up in a column. For each of i = 0 to 3 where rounding to i digits leaves
/// freq unchanged, it adds two spaces, plus one more at i = 0. So 14.2 gains six spaces, 7 gains
/// nine, and 7.1234 gains none. A freq of 0 or less gives "".
/// </summary>
public string formatteddate{get{try{var res=DateTime.Parse(date);return res.ToShortDateString();}catch(FormatException){return "";}}}public string formattedtimestart{get{return timestart;}}public string formattedtimeend{get{return timeend;}}public string formattedfreq{get{if(freq<=0)return "";string precisionString="";for(ushort counter=1;counter<=precision;counter++)precisionString+="#";string res=freq.ToString("#,###."+precisionString);for(ushort i=0;i<precision;i++){if(System.Math.Round(freq,i)==freq)res=res+"  "+(i==0?" ":"");}return res;}}
public int reportsent;public int reportrcvd;
/// <summary>
/// A report of 0 or less counts as missing. reportsent 59 with reportrcvd 0 gives "59 / —".
/// </summary>
public string formattedreportsent{get{if(reportsent<=0)return "";return reportsent.ToString();}}public string formattedreportboth{get{string res="";if(reportsent>0)res+=reportsent.ToString();else res+="\u2014";res+=" / ";if(reportrcvd>0)res+=reportrcvd.ToString();else res+="\u2014";return res;}}
public string remarks;
public string name;public string qth;public string dok;public bool sdok;
public string contestcall;public string contestname;public string relaisname;
public string opcall;public string qslsent;public string qslrcvd;
/// <summary>
/// Any QSL value other than "", "-", "D" or "E" counts as done, so "J" and a date such as "3/2021"
/// both make isqslsent true.
/// </summary>
public string locator;public int distance;public string myext;public string mycept;public string myloc;public string myopcall;
//Für Konvertierung nach ADIF
public bool isqslsent{get{return qslsent!="" && qslsent!="-" && qslsent!="D" && qslsent!="E";}}public bool isqslrcvd{get{return qslrcvd!="" && qslrcvd!="-" && qslrcvd!="D" && qslrcvd!="E";}}
//Für Darstellung im Grid: Kurzform
public string formattedqsl{get{if(qslsent=="-" && qslrcvd=="-")return "keine";if(qslsent=="D" && qslrcvd=="D")return "doppelt";if(isqslsent && isqslrcvd)return "beide";if(isqslsent)return "gesendet";if(isqslrcvd)return "erhalten";if(qslsent=="E")return "Fehler";return "";}}
/** ADIF-QSL-Felder. Die Properties gelten für SET und GET. Es kann dabei vorkommen, daß im SET Daten verloren gehen, der QSLsent/QSLrcvd-String enthält danach also nicht das gleiche wie unmittlebar vorher gesetzt. */public string adifQslSent{get{if(qslsent.Contains("/"))return "Y";if(qslsent=="J")return "Y";if(qslsent=="N")return "N";if(qslsent=="")return "N";if(qslsent=="D")return "I";if(qslsent=="E")return "I";return "";}set{if(value=="Y")qslsent="J";else if(value=="N")qslsent="";else qslsent="";}}public string adifQslSentDate{get{System.Text.RegularExpressions.Match mm=System.Text.RegularExpressions.Regex.Match(qslsent,@"([0-9]{1,2})/([0-9]{4})");if(mm.Success && int.Parse(mm.Groups[1].Value)>=1 && int.Parse(mm.Groups[1].Value)<=12 && int.Parse(mm.Groups[2].Value)>=1970 && int.Parse(mm.Groups[2].Value)<3000){return mm.Groups[2].Value+mm.Groups[1].Value.PadLeft(2,'0')+"01";}return "";}}
/// <summary>
/// The getter maps "J" and anything containing "/" to "Y", "N" and "" to "N", and "D" or "E" to
/// "I"; anything else gives "". The setter keeps only "J" for "Y" and "" otherwise, so setting the
/// getter's "Y" for "3/2021" leaves "J" and the date is lost. The date property takes the first
/// "month/year" match, with month 1–12 and year 1970–2999, and turns "3/2021" into "20210301".
/// </summary>
public string adifQslRcvd{get{if(qslrcvd.Contains("/"))return "Y";if(qslrcvd=="J")return "Y";if(qslrcvd=="N")return "N";if(qslrcvd=="")return "N";if(qslrcvd=="D")return "I";if(qslrcvd=="E")return "I";return "";}set{if(value=="Y")qslrcvd="J";else qslrcvd="";}}public string adifQslRcvdDate{get{System.Text.RegularExpressions.Match mm=System.Text.RegularExpressions.Regex.Match(qslrcvd,@"([0-9]{1,2})/([0-9]{4})");if(mm.Success && int.Parse(mm.Groups[1].Value)>=1 && int.Parse(mm.Groups[1].Value)<=12 && int.Parse(mm.Groups[2].Value)>=1970 && int.Parse(mm.Groups[2].Value)<3000){return mm.Groups[2].Value+mm.Groups[1].Value.PadLeft(2,'0')+"01";}return "";}}
/// <summary>
/// loaded becomes true only through Load or by copying a loaded QSO. db is the store that Load and
/// Save use.
/// </summary>
public bool loaded;private Database db;
/// <summary>
/// date and timestart default to the current UTC time, e.g. "2021-03-05" and "14:07", so a new
/// contact is stamped when it is created.
/// </summary>
public QSO(Database db){this.db=db;id=0;call="";ext="";cept="";date=DateTime.Now.ToUniversalTime().ToString("yyyy-MM-dd");timestart=DateTime.Now.ToUniversalTime().ToString("HH:mm");timeend="";mode="";freq=0;reportsent=0;reportrcvd=0;remarks="";
//Vorschlagswerte
name="";qth="";
dok="";sdok=false;contestcall="";contestname="";relaisname="";
opcall="";qslsent="";qslrcvd="";locator="";distance=0;myext="";mycept="";myloc="";myopcall="";
loaded=false;
}public QSO(Database db, QSO copy){this.db=db;CopyFrom(copy);id=0;//-> inkrement
}
/// <summary>
/// A null source leaves every field as it was. id and loaded are copied as well, so callers that
/// need a fresh record must reset id.
/// </summary>
void CopyFrom(QSO copy){if(copy==null)return;id=copy.id;call=copy.call;ext=copy.ext;cept=copy.cept;date=copy.date;timestart=copy.timestart;timeend=copy.timeend;mode=copy.mode;freq=copy.freq;reportsent=copy.reportsent;reportrcvd=copy.reportrcvd;remarks=copy.remarks;name=copy.name;qth=copy.qth;dok=copy.dok;sdok=copy.sdok;contestcall=copy.contestcall;contestname=copy.contestname;relaisname=copy.relaisname;opcall=copy.opcall;locator=copy.locator;distance=copy.distance;qslsent=copy.qslsent;qslrcvd=copy.qslrcvd;myext=copy.myext;mycept=copy.mycept;myloc=copy.myloc;myopcall=copy.myopcall;loaded=copy.loaded;}
// returns 0 if equal
public int CompareTo(QSO cmp){if(cmp==null)return 1;if(call!=cmp.call)return 1;if(ext!=cmp.ext)return 1;if(cept!=cmp.cept)return 1;if(date!=cmp.date)return 1;if(timestart!=cmp.timestart)return 1;if(timeend!=cmp.timeend)return 1;if(mode!=cmp.mode)return 1;if(freq!=cmp.freq)return 1;if(reportsent!=cmp.reportsent)return 1;if(reportrcvd!=cmp.reportrcvd)return 1;if(remarks!=cmp.remarks)return 1;if(name!=cmp.name)return 1;if(qth!=cmp.qth)return 1;if(dok!=cmp.dok)return 1;if(sdok!=cmp.sdok)return 1;if(contestcall!=cmp.contestcall)return 1;if(contestname!=cmp.contestname)return 1;if(relaisname!=cmp.relaisname)return 1;if(opcall!=cmp.opcall)return 1;if(locator!=cmp.locator)return 1;if(qslsent!=cmp.qslsent)return 1;if(qslrcvd!=cmp.qslrcvd)return 1;if(myext!=cmp.myext)return 1;if(mycept!=cmp.mycept)return 1;if(myloc!=cmp.myloc)return 1;if(myopcall!=cmp.myopcall)return 1;return 0;}
#endregion
#endregion
#region Methoden
/// <summary>
/// Load needs id set first. If GetQSO returns null, CopyFrom changes nothing, yet loaded is still
/// set to true.
/// </summary>
public void Load(){CopyFrom(db.GetQSO(id));loaded=true;}public void Save(){if(id==0)db.Add(this);
else db.Change(this);}
#endregion
}}//end namespace
