namespace AmateurRadioLog{using System;using System.Windows.Forms;
/** <summary>Kapselt das Hauptfenster der Amateurfunklogsoftware.</summary> */ public partial class MainForm:Form{private struct HD_ITEM{public int mask;public int cxy;public string pszText;public int hbm;public int cchTextMax;public int fmt;public int lParam;public int iImage;public int iOrder;}
}}
