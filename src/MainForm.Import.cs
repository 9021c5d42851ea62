/*
 * Imports radio contacts from a text file into the database, choosing one of four layouts by the
 * file's first line: a pipe-separated export with a 27-column header, a quoted comma-separated
 * record layout with no header, a 32-column tab-separated export and a tab-separated contest list.
 * Each data line becomes a new QSO whose fields are normalised, and it is saved at once.
 * Auto-commit is switched off first, so all saves wait for the single Commit at the end. A bad
 * field throws ApplicationException naming the entry, and Commit is then not reached. Dispose
 * releases the form's components.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AmateurRadioLog
{
	public partial class MainForm : Form
	{
		private void ImportFile(string importFile)
		{
			// The whole file is read into memory before anything else. Only the first line is used
			// to pick the layout, and two of the branches read the file again with another
			// encoding.
			string[] lines = File.ReadAllLines(importFile, Encoding.GetEncoding(850));
			// An empty file is rejected before the message box appears and before auto-commit is
			// changed.
			if (lines.Length == 0) throw new ApplicationException("Die zu importierende Datei ist leer.");

			MessageBox.Show(
				"Der Import der Daten aus der Datei " + importFile + " wird gestartet.\r\n\r\n"
				+ "Dieser Vorgang kann je nach Dateigröße und Rechnerleistung ein paar Minuten dauern. "
				+ "Es wird eine abschließende Bestätigung angezeigt.",
				"Import wird gestartet", MessageBoxButtons.OK, MessageBoxIcon.Information);

			// From here on every Save stays pending until db.Commit at the end of the method.
			db.AutoCommit = false;
			int counter = 0;

			if (lines[0] == "Nr|CEPT|Call|Ext|Datum|ZeitVon|ZeitBis|Modus|QRG|RprtGeg|RprtErh|Bem|Name|QTH|DOK|SDOK|ContCall|ContName|DIG|Relais|Locator|Dist|QSLAb|QSLAn|MyExt|MyLoc|MyCEPT")
			{
				// Index 0 is the header, so the data starts at 1.
				for (int i = 1; i < lines.Length; i++)
				{
					string[] columns = lines[i].Split('|');
					// A '|' inside a field changes the column count and stops the whole import.
					if (columns.Length != 27) throw new ApplicationException("Die zu importierende Datei hat nicht die erwartete Struktur.");
					
					// The reported entry number is Nr + 1, so Nr "0" is reported as entry 1.
					int lineno = int.Parse(columns[0]) + 1;

					QSO qso = new QSO(db);
					qso.cept = columns[1].Trim().ToUpper().Replace("^", "");
					qso.call = columns[2].Trim().ToUpper().Replace("^", "");
					qso.ext = columns[3].Trim().ToLower().Replace("^", "");
					try
					{
						// DateTime.Parse uses the current culture, and the result is rewritten as
						// yyyy-MM-dd. For example, "24.12.2005" under a German culture gives
						// "2005-12-24".
						qso.date = DateTime.Parse(columns[4]).ToString("yyyy-MM-dd");
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Datumsfeld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[4]);
					}
					// A dot becomes a colon, so "9.30" is stored as "9:30". The pattern checks
					// only the shape, so "99:99" passes. An empty time is allowed.
					columns[5] = columns[5].Replace('.', ':').Trim();
					if (columns[5] != "" && !Regex.IsMatch(columns[5], "^[0-9]{1,2}:[0-9]{2}$"))
						throw new ApplicationException("Das Beginn-Zeit-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[5]);
					qso.timestart = columns[5];
					
					columns[6] = columns[6].Replace('.', ':').Trim();
					if (columns[6] != "" && !Regex.IsMatch(columns[6], "^[0-9]{1,2}:[0-9]{2}$"))
						throw new ApplicationException("Das Ende-Zeit-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[6]);
					qso.timeend = columns[6];

					qso.mode = columns[7].Trim().ToUpper();
					try
					{
						// The frequency is stored in MHz. Band names map to the lower edge of the
						// band, and unit suffixes are scaled, e.g. "7050khz" gives 7.05 and
						// "1,3ghz" gives 1300. A bare number is taken as MHz.
						columns[8] = columns[8].Trim().ToLower();
						// Band names are compared after lowercasing. The literal "2220" is checked
						// only after the unit suffixes and is stored as 2320. Any other bare value
						// must parse as a double, and failures surface as FormatException, which
						// is caught below.
						if (columns[8] == "") qso.freq = 0;
						else if (columns[8] == "160m") qso.freq = 01.8;
						else if (columns[8] == "80m") qso.freq = 03.5;
						else if (columns[8] == "40m") qso.freq = 07.0;
						else if (columns[8] == "30m") qso.freq = 10.0;
						else if (columns[8] == "20m") qso.freq = 14.0;
						else if (columns[8] == "17m") qso.freq = 18.0;
						else if (columns[8] == "15m") qso.freq = 21.0;
						else if (columns[8] == "12m") qso.freq = 24.0;
						else if (columns[8] == "10m") qso.freq = 28.0;
						else if (columns[8] == "2m") qso.freq = 144;
						else if (columns[8] == "70cm") qso.freq = 430;
						else if (columns[8] == "23cm") qso.freq = 1240;
						else if (columns[8].EndsWith("khz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) / 1000;
						else if (columns[8].EndsWith("mhz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) * 1;
						else if (columns[8].EndsWith("ghz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) * 1000;
						else if (columns[8].EndsWith("thz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) * 1000000;
						else if (columns[8] == "2220") qso.freq = 2320;
						else qso.freq = double.Parse(columns[8]);
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Frequenzfeld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[8]);
					}
					try
					{
						// Empty, "-" and "SWL" store 0. Anything else must be an integer such as
						// "599".
						if (columns[9] == "" || columns[9] == "-" || columns[9] == "SWL") qso.reportsent = 0;
						else qso.reportsent = int.Parse(columns[9]);
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Rapport-gegeben-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[9]);
					}
					try
					{
						// Only empty and "-" map to 0 here, so "SWL" in this column fails
						// int.Parse and stops the import.
						if (columns[10] == "" || columns[10] == "-") qso.reportrcvd = 0;
						else qso.reportrcvd = int.Parse(columns[10]);
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Rapport-erhalten-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[10]);
					}
					qso.remarks = columns[11].Trim();
					qso.name = columns[12].Trim();
					qso.qth = columns[13].Trim();
					qso.dok = columns[14].Trim().ToUpper();
					// The flag is true only for the exact, untrimmed, lower-case text "true".
					qso.sdok = columns[15] == "true";
					qso.contestcall = columns[16].Trim().ToUpper();
					qso.contestname = columns[17].Trim();
					// A DIG value is appended to the remarks with ';' as separator, so "Tnx" and
					// "1234" give "Tnx;DIG=1234".
					if (columns[18].Trim() != "") qso.remarks += (qso.remarks != "" ? ";" : "") + "DIG=" + columns[18].Trim();
					qso.relaisname = columns[19].Trim();
					qso.locator = columns[20].Trim().ToUpper();
					// "N" means no QSL. A month with a two-digit year is widened with pivot 80:
					// "3.85" becomes "3/85" and then "3/1985", and "12.05" becomes "12/2005". Any
					// other text is kept as it is.
					columns[22] = columns[22].Trim().ToUpper().Replace('.', '/');
					if (columns[22] == "N") columns[22] = "";
					else if (Regex.IsMatch(columns[22], "^[0-9]/[0-9]{2}$"))
					{
						// For "3/85", Substring(2) is "85", and the century is inserted at index
						// 2.
						int yy = int.Parse(columns[22].Substring(2));
						columns[22] = columns[22].Substring(0, 2) + (yy >= 80 ? "19" : "20") + columns[22].Substring(2);
					}
					else if (Regex.IsMatch(columns[22], "^[0-9]{2}/[0-9]{2}$"))
					{
						int yy = int.Parse(columns[22].Substring(3));
						columns[22] = columns[22].Substring(0, 3) + (yy >= 80 ? "19" : "20") + columns[22].Substring(3);
					}
					qso.qslsent = columns[22];
					// The received-QSL column follows the same rules as the sent column above.
					columns[23] = columns[23].Trim().ToUpper().Replace('.', '/');
					if (columns[23] == "N") columns[23] = "";
					else if (Regex.IsMatch(columns[23], "^[0-9]/[0-9]{2}$"))
					{
						int yy = int.Parse(columns[23].Substring(2));
						columns[23] = columns[23].Substring(0, 2) + (yy >= 80 ? "19" : "20") + columns[23].Substring(2);
					}
					else if (Regex.IsMatch(columns[23], "^[0-9]{2}/[0-9]{2}$"))
					{
						int yy = int.Parse(columns[23].Substring(3));
						columns[23] = columns[23].Substring(0, 3) + (yy >= 80 ? "19" : "20") + columns[23].Substring(3);
					}
					qso.qslrcvd = columns[23];
					qso.myext = columns[24].Trim().ToLower();
					qso.myloc = columns[25].Trim().ToUpper();
					qso.mycept = columns[26].Trim().ToUpper();
					try
					{
						// The distance between the two locators is truncated to an int. A
						// FormatException from the calculation stores 0 instead of stopping the
						// import.
						qso.distance = (int)MaidenheadLocator.Distance(qso.locator, qso.myloc);
					}
					catch (FormatException)
					{
						qso.distance = 0;
					}
					try
					{
						// Matches "OP", one or two colons or spaces, an optional capitalised name
						// with an optional comma or semicolon and a space, then a 4 to 6 character
						// call. "OP: Hans, DL1ABC" gives "DL1ABC". With no match, Groups[1].Value
						// is empty.
						Match opmatch = Regex.Match(qso.remarks, "OP[: ]{1,2}(?:[A-Z][a-z][A-Za-z-]*[,;]? )?([A-Z0-9]{4,6})");
						qso.opcall = opmatch.Groups[1].Value;
					}
					catch { ;}
					
					qso.Save();
				}
				// Every data line was either saved or has thrown, so the count is all lines minus
				// the header.
				counter = lines.Length - 1;
			}
			else if (Regex.IsMatch(lines[0], "^\"[a-zA-Z0-9]{2,10}\",[0-9.]+,\"[a-zA-Z]*\",\"[a-zA-Z0-9-]*\",[0-9.]+,[0-9]{8},\"[a-zA-Z0-9]*\",[0-9]+,[0-9]+,[0-9]+,\".*\",[0-9.]+$"))
			{
				// i is declared outside the loop so that its value after a break on the end marker
				// can serve as the imported count.
				int i;
				for (i = 0; i < lines.Length; i++)
				{
					int lineno = i + 1;

					// A line holding only the character 0x1A ends the data. Lines after it are
					// neither imported nor counted. Mono's code page 850 decodes that byte as 0x1C.
					if (lines[i] == "\x1a" || lines[i] == "\x1c") break; // EOF Marker
					// Twelve groups: call, band code, mode, DOK, QSL received, eight-digit date,
					// own prefix, three counters, remarks and QSL sent. Unlike the detection
					// pattern, the QSL fields also accept a dot followed by four spaces, and the
					// counters may be empty.
					Match qsomatch = Regex.Match(lines[i], "^\"([a-zA-Z0-9]{2,10})\",([0-9.]+),\"([a-zA-Z]*)\",\"([a-zA-Z0-9-]*)\",([0-9.]+|\\.    ),([0-9]{8}),\"([a-zA-Z0-9]*)\",([0-9]*),([0-9]*),([0-9]*),\"(.*)\",([0-9.]+|\\.    )$");
					if (!qsomatch.Success) throw new ApplicationException("Zeile " + lineno + " kann nicht verarbeitet werden: " + lines[i]);

					QSO qso = new QSO(db);
					qso.call = qsomatch.Groups[1].Value.Trim().ToUpper();
					string freq = qsomatch.Groups[2].Value;
					// The band code is matched as exact text, so "80.0" or "80" falls to the
					// default and stops the import.
					switch (freq)
					{
					case "2200.00": qso.freq = 0.136;  break;
					case  "160.00": qso.freq = 1.8;    break;
					case   "80.00": qso.freq = 3.5;    break;
					case   "40.00": qso.freq = 7.0;    break;
					case   "30.00": qso.freq = 10.0;   break;
					case   "20.00": qso.freq = 14.0;   break;
					case   "17.00": qso.freq = 18.0;   break;
					case   "15.00": qso.freq = 21.0;   break;
					case   "12.00": qso.freq = 24.0;   break;
					case   "10.00": qso.freq = 28.0;   break;
					case    "6.00": qso.freq = 50.0;   break;
					case    "2.00": qso.freq = 144;    break;
					case    "0.70": qso.freq = 430;    break;
					case    "0.23": qso.freq = 1240;   break;
					case    "0.13": qso.freq = 2310;   break;
					case    "0.09": qso.freq = 3400;   break;
					case    "0.06": qso.freq = 5650;   break;
					case    "0.03": qso.freq = 10000;  break;
					case    "0.01": qso.freq = 24000;  break;
					case    "0.00": qso.freq = 0;      break; // unspecified
					case  "781.00": qso.freq = 781000000; break; // satellite mode
					default: throw new ApplicationException("Das Frequenzfeld in Zeile " + lineno + " kann nicht verarbeitet werden: " + qsomatch.Groups[2].Value);
					}
					// Any other mode, including an empty one, is stored as "SSB/FM".
					switch (qsomatch.Groups[3].Value.Trim().ToUpper())
					{
					case "CW":  qso.mode = "CW" ; break;
					case "SSB": qso.mode = "SSB"; break;
					case "FM":  qso.mode = "FM" ; break;
					default:    qso.mode = "SSB/FM"; break;
					}
					qso.dok = qsomatch.Groups[4].Value.Trim().ToUpper();
					if (qso.dok == "---") qso.dok = ""; // "---" translates as no DOK, not as an invalid DOK!
					// sdok is true unless the DOK is empty, "-" or one letter plus two digits.
					// "B36" gives false, while "DARC" or "B362" gives true.
					qso.sdok = !Regex.IsMatch(qso.dok, "^(|-|[A-Z][0-9]{2})$");
					// Otherwise dots become slashes and the value is left-padded to seven
					// characters, so "3.1985" becomes "03/1985".
					if (qsomatch.Groups[5].Value == "0.0000" || qsomatch.Groups[5].Value == ".    ") qso.qslrcvd = ""; // "QSL FLAG not updated" translates as no QSL received, instead of undefined!
					else qso.qslrcvd = qsomatch.Groups[5].Value.Replace('.', '/').PadLeft(7, '0');
					// A date of "11111111" takes the year and month from the received-QSL value
					// and sets the day to 01, so "03/1985" gives "1985-03-01". If that value is
					// empty, Substring throws and the import stops.
					if (qsomatch.Groups[6].Value == "11111111") qso.date = qso.qslrcvd.Substring(3, 4) + "-" + qso.qslrcvd.Substring(0, 2) + "-01";
					else qso.date = qsomatch.Groups[6].Value.Substring(0, 4) + "-" + qsomatch.Groups[6].Value.Substring(4, 2) + "-" + qsomatch.Groups[6].Value.Substring(6, 2);
					// Years beginning with 190 are moved to 200, so 1905-06-01 becomes 2005-06-01.
					// The year 1968 becomes 1986.
					if (qso.date.StartsWith("190")) qso.date = "200" + qso.date.Substring(3);
					else if (qso.date.StartsWith("1968")) qso.date = "1986" + qso.date.Substring(4);
					qso.mycept = qsomatch.Groups[7].Value.Trim().ToUpper();
					qso.remarks = qsomatch.Groups[11].Value.Trim();
					// Each non-empty, non-zero counter is appended as a tagged value with ';'
					// separators, after the remark text.
					if (qsomatch.Groups[8].Value != "" && qsomatch.Groups[8].Value != "0") qso.remarks += (qso.remarks != "" ? ";" : "") + "DIG=" + qsomatch.Groups[8].Value;
					if (qsomatch.Groups[9].Value != "" && qsomatch.Groups[9].Value != "0") qso.remarks += (qso.remarks != "" ? ";" : "") + "AGCW=" + qsomatch.Groups[9].Value;
					if (qsomatch.Groups[10].Value != "" && qsomatch.Groups[10].Value != "0") qso.remarks += (qso.remarks != "" ? ";" : "") + "HH=" + qsomatch.Groups[10].Value;
					if (qsomatch.Groups[12].Value == "0.0000" || qsomatch.Groups[12].Value == ".    ") qso.qslsent = ""; // "QSL FLAG not updated" translates as no QSL sent, instead of undefined!
					else qso.qslsent = qsomatch.Groups[12].Value.Replace('.', '/').PadLeft(7, '0');

					// Fields this layout does not carry are set to empty or zero, so every QSO
					// property is assigned before Save.
					qso.timestart = "";
					qso.timeend = "";
					qso.reportsent = 0;
					qso.reportrcvd = 0;
					qso.name = "";
					qso.qth = "";
					qso.contestcall = "";
					qso.contestname = "";
					qso.relaisname = "";
					qso.locator = "";
					qso.distance = 0;
					qso.myext = "";
					qso.myloc = "";

					try
					{
						// Matches "op" in any case, followed by '.', ' ' or ". ", then a 4 to 6
						// character upper-case call. For example, "op. DL1ABC" gives "DL1ABC".
						qsomatch = Regex.Match(qso.remarks, "[Oo][Pp](?:\\.| |\\. )([A-Z0-9]{4,6})");
						qso.opcall = qsomatch.Groups[1].Value;
					}
					catch { ;}
					
					try
					{
						// Reads a leading capitalised name, a comma, and one to five words of 2 to
						// 15 letters as the QTH. "Hans, Berlin" gives the name "Hans" and the QTH
						// "Berlin".
						qsomatch = Regex.Match(qso.remarks, "^([A-ZÄÖÜ][A-ZÄÖÜa-zäöüßé\\-.]{1,20}), ?((?:[A-Za-zÄÖÜäöüß\\-./]{2,15} ?){1,5}(?: |$))");
						qso.name = qsomatch.Groups[1].Value.Trim();
						qso.qth = qsomatch.Groups[2].Value.Trim();
					}
					catch { ;}
					// Without a QTH, a lone leading name ending at ';' or at the end of the
					// remarks is used, so "Hans;DIG=12" gives "Hans".
					if (qso.name == "")
					{
						try
						{
							qsomatch = Regex.Match(qso.remarks, "^([A-ZÄÖÜ][A-ZÄÖÜa-zäöüßé\\-.]{1,20})(?:;|$)");
							qso.name = qsomatch.Groups[1].Value.Trim();
						}
						catch { ;}
					}
					try
					{
						// The first letter-digit-letter pair group is taken, with spaces removed
						// and the text uppercased: "jo 62 qm" becomes "JO62QM".
						qsomatch = Regex.Match(qso.remarks, "([A-Xa-x]{2} ?[0-9]{2} ?[A-Xa-x]{2})");
						qso.locator = qsomatch.Groups[1].Value.Replace(" ", "").ToUpper();
					}
					catch { ;}
					try
					{
						// Takes up to three characters before "/...", so "pa/..." gives "PA".
						qsomatch = Regex.Match(qso.remarks, "([A-Za-z0-9]{1,3})/\\.\\.\\.");
						qso.cept = qsomatch.Groups[1].Value.ToUpper();
					}
					catch { ;}
					// The order matters: "ClSt. " is replaced before "ClSt.", so "ClSt. Foo"
					// becomes "CS Foo" and not "CS  Foo" with a double space.
					qso.name = qso.name.Replace("ClSt. ", "CS ").Replace("ClSt.", "CS ").Replace("ClSt ", "CS ").Replace("Clubst. ", "CS ").Replace("Clubst.", "CS ").Replace("ClubSt.", "CS ").Replace("Cl.St. ", "CS ").Replace("Clubstation", "CS");

					qso.Save();
				}
				// This counts only the lines handled before the end marker or the end of the file.
				counter = i;
			}
			else if (lines[0] == "ID\tCEPT\tCall\tExt\tDatum\tZeitVon\tZeitBis\tModus\tQRG\tRprtGeg\tRprtErh\tLBem\tCBem\tLName\tCName\tLQTH\tCQTH\tLDOK\tCDOK\tLSDOK\tCSDOK\tContCall\tContName\tOPCall\tRelais\tLLocator\tCLocator\tQSLAb\tQSLAn\tMyLoc\tMyCEPT\tMyExt")
			{
				/* DARCs Handy-Log */
				lines = File.ReadAllLines(importFile, Encoding.Default);
				// The data was just read again with the system default encoding, while the header
				// was checked under code page 850.
				for (int i = 1; i < lines.Length; i++)
				{
					string[] columns = lines[i].Split('\t');
					// Each row must split into exactly 32 tab-separated fields.
					if (columns.Length != 32) throw new ApplicationException("Die zu importierende Datei hat nicht die erwartete Struktur.");
					
					int lineno = int.Parse(columns[0]) + 1;

					QSO qso = new QSO(db);
					qso.cept = columns[1].Trim().ToUpper();
					qso.call = columns[2].Trim().ToUpper();
					qso.ext = columns[3].Trim().ToLower();
					try
					{
						qso.date = DateTime.Parse(columns[4]).ToString("yyyy-MM-dd");
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Datumsfeld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[4]);
					}
					columns[5] = columns[5].Replace('.', ':').Trim();
					if (columns[5] != "" && !Regex.IsMatch(columns[5], "^[0-9]{1,2}:[0-9]{2}$"))
						throw new ApplicationException("Das Beginn-Zeit-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[5]);
					qso.timestart = columns[5];

					columns[6] = columns[6].Replace('.', ':').Trim();
					if (columns[6] != "" && !Regex.IsMatch(columns[6], "^[0-9]{1,2}:[0-9]{2}$"))
						throw new ApplicationException("Das Ende-Zeit-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[6]);
					qso.timeend = columns[6];

					qso.mode = columns[7].Trim().ToUpper();
					try
					{
						columns[8] = columns[8].Trim().ToLower();
						if (columns[8] == "") qso.freq = 0;
						else if (columns[8] == "160m") qso.freq = 01.8;
						else if (columns[8] == "80m") qso.freq = 03.5;
						else if (columns[8] == "40m") qso.freq = 07.0;
						else if (columns[8] == "30m") qso.freq = 10.0;
						else if (columns[8] == "20m") qso.freq = 14.0;
						else if (columns[8] == "17m") qso.freq = 18.0;
						else if (columns[8] == "15m") qso.freq = 21.0;
						else if (columns[8] == "12m") qso.freq = 24.0;
						else if (columns[8] == "10m") qso.freq = 28.0;
						else if (columns[8] == "2m") qso.freq = 144;
						else if (columns[8] == "70cm") qso.freq = 430;
						else if (columns[8] == "23cm") qso.freq = 1240;
						else if (columns[8].EndsWith("khz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) / 1000;
						else if (columns[8].EndsWith("mhz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) * 1;
						else if (columns[8].EndsWith("ghz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) * 1000;
						else if (columns[8].EndsWith("thz")) qso.freq = double.Parse(columns[8].Substring(0, columns[8].Length - 3)) * 1000000;
						else qso.freq = double.Parse(columns[8]);
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Frequenzfeld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[8]);
					}
					try
					{
						// "5-" is stored as 59.
						if (columns[9] == "" || columns[9] == "-" || columns[9] == "SWL") qso.reportsent = 0;
						else if (columns[9] == "5-") qso.reportsent = 59;
						else qso.reportsent = int.Parse(columns[9]);
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Rapport-gegeben-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[9]);
					}
					try
					{
						if (columns[10] == "" || columns[10] == "-") qso.reportrcvd = 0;
						else if (columns[10] == "5-") qso.reportrcvd = 59;
						else if (columns[10] == "SWL") { qso.reportrcvd = qso.reportsent; qso.reportsent = 0; }
						else qso.reportrcvd = int.Parse(columns[10]);
					}
					catch (FormatException)
					{
						throw new ApplicationException("Das Rapport-erhalten-Feld in Eintrag " + lineno + " kann nicht verarbeitet werden: " + columns[10]);
					}
					qso.remarks = columns[11].Trim();
					// The two remark columns are joined with a line break, not with ';'.
					if (columns[12].Trim() != "") qso.remarks += (qso.remarks != "" ? Environment.NewLine : "") + columns[12].Trim();
					// The first of each column pair wins and the second is a fallback. For DOK and
					// locator the fallback value is not uppercased.
					qso.name = columns[13].Trim(); if (qso.name == "") qso.name = columns[14].Trim();
					qso.qth = columns[15].Trim(); if (qso.qth == "") qso.qth = columns[16].Trim();
					qso.dok = columns[17].Trim().ToUpper(); if (qso.dok == "") qso.dok = columns[18].Trim();
					// sdok is derived from the DOK text with the same rule as in the record
					// layout.
					qso.sdok = !Regex.IsMatch(qso.dok, "^(|-|[A-Z][0-9]{2})$");
					qso.contestcall = columns[21].Trim().ToUpper();
					qso.contestname = columns[22].Trim();
					qso.opcall = columns[23].Trim().ToUpper();
					qso.relaisname = columns[24].Trim();
					qso.locator = columns[25].Trim().ToUpper(); if (qso.locator == "") qso.locator = columns[26].Trim();
					columns[27] = columns[27].Trim().ToUpper().Replace('.', '/');
					// "F" is stored as "E". The other QSL rules match the pipe layout.
					if (columns[27] == "N") columns[27] = "";
					else if (columns[27] == "F") columns[27] = "E";
					else if (Regex.IsMatch(columns[27], "^[0-9]/[0-9]{2}$"))
					{
						int yy = int.Parse(columns[27].Substring(2));
						columns[27] = columns[27].Substring(0, 2) + (yy >= 80 ? "19" : "20") + columns[27].Substring(2);
					}
					else if (Regex.IsMatch(columns[27], "^[0-9]{2}/[0-9]{2}$"))
					{
						int yy = int.Parse(columns[27].Substring(3));
						columns[27] = columns[27].Substring(0, 3) + (yy >= 80 ? "19" : "20") + columns[27].Substring(3);
					}
					qso.qslsent = columns[27];
					columns[28] = columns[28].Trim().ToUpper().Replace('.', '/');
					if (columns[28] == "N") columns[28] = "";
					else if (columns[28] == "F") columns[28] = "E";
					else if (Regex.IsMatch(columns[28], "^[0-9]/[0-9]{2}$"))
					{
						int yy = int.Parse(columns[28].Substring(2));
						columns[28] = columns[28].Substring(0, 2) + (yy >= 80 ? "19" : "20") + columns[28].Substring(2);
					}
					else if (Regex.IsMatch(columns[28], "^[0-9]{2}/[0-9]{2}$"))
					{
						int yy = int.Parse(columns[28].Substring(3));
						columns[28] = columns[28].Substring(0, 3) + (yy >= 80 ? "19" : "20") + columns[28].Substring(3);
					}
					qso.qslrcvd = columns[28];
					qso.myloc = columns[29].Trim().ToUpper();
					qso.mycept = columns[30].Trim().ToUpper();
					qso.myext = columns[31].Trim().ToLower();
					try
					{
						qso.distance = (int)MaidenheadLocator.Distance(qso.locator, qso.myloc);
					}
					catch (FormatException)
					{
						qso.distance = 0;
					}

					qso.Save();
				}
				// As in the pipe layout, every row after the header counts.
				counter = lines.Length - 1;
			}
			else if (lines[0] == "DATUM\tUTC\tRUFZEICHEN\tNAME\tQTH\tRST\tMHZ\tMODE\tBEMERKUNGEN")
			{
				/* DARCsnews-Conteststation */
				lines = File.ReadAllLines(importFile, Encoding.Default);
				// The file was read again with the default encoding. Row 0 is the header.
				for (int i = 1; i < lines.Length; i++)
				{
					int lineno = i + 1;
					// Matches date dd.mm.yyyy, time hh:mm, then the call split into an optional
					// prefix, the base call and an optional suffix, followed by name, QTH, RST,
					// MHz, mode and optional remarks. "PA/DL1ABC/P" yields "PA/", "DL1ABC" and
					// "/P".
					Match qsomatch = Regex.Match(lines[i], "^([0-9]{2})\\.([0-9]{2})\\.([0-9]{4})\t([0-9]{2}:[0-9]{2})\t([A-Z0-9]{1,3}/)?([^\t/]*)(/[^\t]{1,5})?\t([^\t]*)\t([^\t]*)\t([^\t]*)\t([0-9.]*)\t([^\t]*)(\t([^\t]*))?$", RegexOptions.IgnoreCase);
					if (!qsomatch.Success) throw new ApplicationException("Zeile " + lineno + " kann nicht verarbeitet werden: " + lines[i]);

					// Rows whose call starts with "----" are neither saved nor counted.
					if (!qsomatch.Groups[6].Value.Trim().StartsWith("----"))
					{
						QSO qso = new QSO(db);
						// Day, month and year are reordered into yyyy-mm-dd.
						qso.date = qsomatch.Groups[3].Value.Trim() + "-" + qsomatch.Groups[2].Value.Trim() + "-" + qsomatch.Groups[1].Value.Trim();
						qso.timestart = qsomatch.Groups[4].Value.Trim();
						qso.cept = qsomatch.Groups[5].Value.Trim().ToUpper(); if (qso.cept.EndsWith("/")) qso.cept = qso.cept.Substring(0, qso.cept.Length - 1);
						qso.call = qsomatch.Groups[6].Value.Trim().ToUpper();
						qso.ext = qsomatch.Groups[7].Value.Trim().ToUpper(); if (qso.ext.StartsWith("/")) qso.ext = qso.ext.Substring(1);
						qso.name = qsomatch.Groups[8].Value.Trim();
						qso.qth = qsomatch.Groups[9].Value.Trim();
						qso.remarks = qsomatch.Groups[14].Value.Trim();
						if (qsomatch.Groups[10].Value.Trim() == "") qso.reportsent = 0;
						else
						{
							try
							{
								// Here a non-numeric RST does not stop the import: 0 is stored,
								// the text is appended to the remarks with "; ", and a warning is
								// shown for each such row.
								qso.reportsent = int.Parse(qsomatch.Groups[10].Value.Trim());
							}
							catch (FormatException)
							{
								qso.reportsent = 0;
								qso.remarks += (qso.remarks != "" ? "; " : "") + qsomatch.Groups[10].Value.Trim();
								MessageBox.Show("Gesendeter Rapport für Zeile " + lineno + " kann nicht interpretiert werden: " + qsomatch.Groups[10].Value.Trim() + "\r\nWert wird ignoriert und den Bemerkungen angefügt, Import fortgesetzt.",
									"Formatfehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						if (qsomatch.Groups[11].Value.Trim() == "") qso.freq = 0;
						else qso.freq = double.Parse(qsomatch.Groups[11].Value.Trim(), CultureInfo.InvariantCulture);
						// The exact values 35 and 813 are rewritten to 3.5 and 1240.
						if (qso.freq == 35) qso.freq = 3.5;
						if (qso.freq == 813) qso.freq = 1240;
						qso.mode = qsomatch.Groups[12].Value.Trim().ToUpper();
						qso.dok = ""; qso.sdok = false;

						qso.qslrcvd = "";
						qso.mycept = "";
						qso.qslsent = "";
						qso.timeend = "";
						qso.reportrcvd = 0;
						qso.contestcall = "";
						qso.contestname = "";
						qso.relaisname = "";
						qso.locator = "";
						qso.distance = 0;
						qso.myext = "";
						qso.myloc = "";
						
						qso.Save();
						// Only saved rows are counted, so skipped rows do not raise the total.
						counter++;
					}
				}
			}
			else
			{
				// An unknown layout throws before any Save, with auto-commit already switched off.
				throw new ApplicationException("Das Format der zu importierenden Datei wurde nicht erkannt.");
			}
			
			// All pending saves are made permanent in one step, and only after every line has been
			// handled.
			db.Commit();
			MessageBox.Show(counter.ToString() + " Verbindungen wurden importiert.\r\n\r\nDas Programm wird jetzt beendet. Sie können die Datenbank danach verwenden.",
				"Import abgeschlossen", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Components are disposed only when called with disposing true. The base class always runs
		/// afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
