/*
 * Holds printer model catalogues as comma-separated strings, one public static field per printer
 * family or per feature, each listing the model names it applies to. Every entry, including the
 * last, is followed by a comma. No code here reads or splits the lists. Some fields are built from
 * others (TP_Serial, HLP106_Serial, StarProtocol, LPQ_Serial), so their values depend on
 * declaration order, because static initializers run from top to bottom.
 */
using System.Windows.Forms;

namespace BRITETO.Printer
{
    /// <summary>
    /// Every member is static, so fields are reached as GlobalConst.Name. None is const or
    /// readonly, so any code can reassign one at run time, and later readers see the new value.
    /// </summary>
    public class GlobalConst
    {
        /// <summary>
        /// The constructor has an empty body, and an instance gives access to nothing because the
        /// class has no instance members.
        /// </summary>
        public GlobalConst()
        { }

        /// <summary>
        /// This is the master model list. Names in the feature lists below need not appear here;
        /// KM-100S, PT562 and MAX80I, for instance, occur only in other fields.
        /// </summary>
        public static string AllPrinter = "TP801,TP805,TP806,ELGIN i9,DP-24,DP-34,LPQ58,LPQ80,LPQ118,LPG4,KM-118,PPTII-A(ETH)" +
        ",PPTII-A,PICCO,MAX 58,MPRINT G58,HKA57,SMP-R381,SMP-R385,SMP-R386,SMP-M240,SMP-M250,SMP-L258,SMP-L380" +
        ",SM-L200,SM-L204,MPRINT G80,MAX80X,DT-210,DT-230,WT-810,WT-820,MLP2,MPD2,MPT-II,MPT-II(BT4.0),MPTEII,MPTII-LV,ELP-108ES" +
        ",HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K,MPT8,POS80A,POS80B,POS80C,POS58A,L-2,L-3,M-1,M-2,M-5,M-6" +
        ",M-8,MLP58A,LP58B,MPT58-LV,HKA80,STEP-5,STEP-5e,R42,MPT-III,MPS3,M-3,";

        /// <summary>
        /// Because the last name also ends with a comma, every entry has the same "name," form. For
        /// example, the text "MPT-II," occurs once in this string and not inside "MPT-II(BT4.0),".
        /// </summary>
        public static string Use58mm = "DP-24,DP-34,LPQ58,PPTII-A(ETH),PPTII-A,PICCO,MAX 58,MPRINT G58,HKA57,SMP-M240,SMP-M250,SMP-L258" +
        ",SMP-L380,SM-L200,SM-L204,MLP2,MPD2,MPT-II,MPT-II(BT4.0),MPTEII,MPTII-LV,POS58A,L-2,M-1,M-5,M-6" +
        ",MLP58A,LP58B,MPT58-LV,";

        /// <summary>
        /// This list is nearly the same as PPTII_ADownloadFontsDelay below, but the two are
        /// separate literals, so a model can be added to one without the other.
        /// </summary>
        public static string PPTII_ADownloadWebPageDelay = "PPTII-A(ETH),PPTII-A,PICCO,MAX 58,MPRINT G58,HKA57,SMP-M240,SMP-M250" +
        ",SMP-L258,SMP-L380,SM-L200,SM-L204,MPTEII,MPTII-LV,POS58A,LPQ58,LPQ80,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A" +
        ",HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,HTP-108K,PT562,MPT8,M8,MLP2,LP58B,MLP58A" +
        ",MPT58,MPT58-LV,MPT-II,MPT-II(BT4.0),MPT-III,M1,M2,R42,MPS3,M-3,";


        /// <summary>
        /// This list has the same text as DFUPacketSize512 and PPTII_A_Series. Each field is
        /// assigned on its own, so reassigning or editing one leaves the other two as they were.
        /// </summary>
        public static string PPTII_ADownloadFontsDelay = "PPTII-A(ETH),PPTII-A,PICCO,MAX 58,MPRINT G58,HKA57,SMP-M240,SMP-M250" +
        ",SMP-L258,SMP-L380,SM-L200,SM-L204,MPTEII,MPTII-LV,POS58A,LPQ58,LPQ80,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A" +
        ",HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,HTP-108K,PT562,MPT8,M8,MLP2,LP58B,MLP58A" +
        ",MPT58,MPT58-LV,MPT-II,MPT-II(BT4.0),MPTII-LV,MPT-III,M1,M2,R42,MPS3,M-3,";

        public static string DFUPacketSize512 = "PPTII-A(ETH),PPTII-A,PICCO,MAX 58,MPRINT G58,HKA57,SMP-M240,SMP-M250" +
        ",SMP-L258,SMP-L380,SM-L200,SM-L204,MPTEII,MPTII-LV,POS58A,LPQ58,LPQ80,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A" +
        ",HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,HTP-108K,PT562,MPT8,M8,MLP2,LP58B,MLP58A" +
        ",MPT58,MPT58-LV,MPT-II,MPT-II(BT4.0),MPTII-LV,MPT-III,M1,M2,R42,MPS3,M-3,";

        public static string PPTII_A_Series = "PPTII-A(ETH),PPTII-A,PICCO,MAX 58,MPRINT G58,HKA57,SMP-M240,SMP-M250" +
        ",SMP-L258,SMP-L380,SM-L200,SM-L204,MPTEII,MPTII-LV,POS58A,LPQ58,LPQ80,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A" +
        ",HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,HTP-108K,PT562,MPT8,M8,MLP2,LP58B,MLP58A" +
        ",MPT58,MPT58-LV,MPT-II,MPT-II(BT4.0),MPTII-LV,MPT-III,M1,M2,R42,MPS3,M-3,";

        /// <summary>
        /// Compared with PPTII_A_Series, this list leaves out PT562, MPT8 and M8 but otherwise
        /// holds the same names.
        /// </summary>
        public static string OnePackegIs1024 = "PPTII-A(ETH),PPTII-A,PICCO,MAX 58,MPRINT G58,HKA57,SMP-M240,SMP-M250" +
        ",SMP-L258,SMP-L380,SM-L200,SM-L204,MPTEII,MPTII-LV,POS58A,LPQ58,LPQ80,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A" +
        ",HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,HTP-108K,MLP2,MLP58A,LP58B,MPT58,MPT58-LV,MPT-II" +
        ",MPT-II(BT4.0),MPTII-LV,MPT-III,M1,M2,R42,MPS3,M-3,";

        public static string DownOpenStatus = "LPQ58,LPQ80,LP58B,SMP-L258,SMP-L380,";

        /// <summary>
        /// This list has the same names as TP_Serial, typed out separately, so changing TP_Serial
        /// does not change it.
        /// </summary>
        public static string HaveCuter = "TP801,TP805,TP806,POS80A,POS80B,POS80C,DT-210,DT-230,WT-810,WT-820,SMP-R381,SMP-R385,SMP-R386,ELGIN i9,MPRINT G80,MAX80X" +
        ",HKA80,STEP-5,STEP-5e,";

        public static string HaveTwoProtocol = "DP-24,DP-34,LPQ58,LPQ80,LPQ118,LPG4,KM-118,LP58B,L-2,L-3,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K,SMP-L258,SMP-L380,R42,";

        /// <summary>
        /// Every name here also appears in HaveTwoProtocol above.
        /// </summary>
        public static string CheckProtocol = "DP-24,DP-34,LPQ58,LPQ80,LP58B,L-2,L-3,SMP-L258,SMP-L380,";

        public static string HLP_SmallLabel = "ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LPG4,KM-118,HTP-108K,";

        public static string LPG4_OnlyUSB = "KM-118,";

        /// <summary>
        /// HLP106_Serial is joined onto NIsbtnHardwareInfo further down, so it must stay declared
        /// above that field.
        /// </summary>
        public static string HLP106_Serial = "LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,KM-100NET,HTP-108K,SP2430" +
        ",L-5,TP-44,R42,";

        /// <summary>
        /// This is a subset of HLP106_Serial, without ELP-108ES, HLP106A and SP2430.
        /// </summary>
        public static string HLP106B_Serial = "LPQ118,LPG4,KM-118,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,KM-100NET,HTP-108K,L-5,TP-44,R42,";

        /// <summary>
        /// IsbtnSetManufactureID below takes its value from this field when the class is
        /// initialized.
        /// </summary>
        public static string StarProtocol = "MPTEII,SMP-M250,SM-L200,SM-L204,";

        public static string PPTII_Serial = "PPTII-A(ETH),PPTII-A,PICCO,MAX 58,POS58A,MPRINT G58,MPT58-LV,HKA57,";

        /// <summary>
        /// IsbtnSetSecretKey below takes its value from this field when the class is initialized.
        /// </summary>
        public static string LPQ_Serial = "DP-24,DP-34,LPQ58,LPQ80,L-2,L-3,SMP-L258,SMP-L380,";

        /// <summary>
        /// Several later fields read this value. It must stay declared above them: a static field
        /// read before its own initializer runs is still null, and + treats null as empty. If it
        /// were moved below, LPT_Read_Support_Series would end at "HKA57," and Isbtn2DCodeTest
        /// would be null.
        /// </summary>
        public static string TP_Serial = "TP801,TP805,TP806,POS80A,POS80B,POS80C,DT-210,DT-230,WT-810,WT-820,SMP-R381,SMP-R385,SMP-R386,ELGIN i9,MPRINT G80,MAX80X" +
        ",HKA80,STEP-5,STEP-5e,";

        /// <summary>
        /// This field and the next two split models by sub-family. They also contain names that are
        /// not in TP_Serial, such as MAX80III.
        /// </summary>
        public static string TP803_Serial = "TP801,POS80A,SMP-R381,MAX80III,";

        public static string TP805_Serial = "TP805,POS80B,SMP-R385,MPRINT G80,MAX80I,HKA80,STEP-5,STEP-5e,DT-210,WT-810,";

        public static string TP806_Serial = "TP806,POS80C,DT-230,SMP-R386,ELGIN i9,MAX80II,WT-820,";

        public static string MLP2_Serial = "MLP2,M-5,";

        /// <summary>
        /// The join runs once, at type initialization. The field keeps that combined string even if
        /// TP_Serial is reassigned later.
        /// </summary>
        public static string LPT_Read_Support_Series = "PPTII-A(ETH),PPTII-A,PICCO,MAX 58,POS58A,MPRINT G58,MPT58-LV,HKA57," + TP_Serial;

        public static string HaveRibbon = "LPG4,KM-118,HLP106B,KM-100,HTP-108K,";

        public static string MPT8_Serial = "MPT8,M-8,";

        public static string NIsAutoReturnStatus = "MAX 58,PPTII-A(ETH),PPTII-A,PICCO,LPQ58,LPQ80,LP58B,SMP-M250,SM-L200,SM-L204,MPT58-LV,SMP-L258,SMP-L380,HKA57,MPD2,";
        public static string strHaveConnectTestPrinterList = "LPQ58,LPQ80,LPQ118,LPG4,KM-118,LP58B,HLP106B,HLP106D,HLP106E,KM-100,KM-100S,HTP-108K,ELP-108ES,HLP106A,LW-888,QR-580,SMP-L258,SMP-L380,SP2430,R42,";//目前仅有这些打印机支持打印机有无检测

        public static string PSHLP106 = "HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-100S,KM-100NET,HTP-108K,";

        public static string NIsbtnManageImage = "MPD2,LPQ118,LPG4,KM-118,PPTII-A(ETH),PPTII-A,PICCO,MAX 58,POS58A,MPRINT G58,HKA57,SMP-M240,MPT-II,MPT-II(BT4.0),MPTII-LV,LP58B,MLP58A,MPT58-LV,KM-100,ELP-108ES,HTP-108K,HLP106B,HLP106A,HLP106D,HLP106E,LW-888,QR-580,DP-24,DP-34,LPQ58,LPQ80,SMP-L258,SMP-L380,L-2,L-3,MPT8,M-8,MLP2,M-5,R42,";

        public static string NIsbtnFontDownload = "MPD2,LP58B,";

        /// <summary>
        /// The fixed names come first and the TP_Serial models are appended at the end.
        /// </summary>
        public static string NIsbtnDownloadImageFMode = "MPD2,LPQ118,LPG4,KM-118,SM-L200,SM-L204,KM-100,HTP-108K,HLP106B,ELP-108ES,HLP106A,HLP106D,HLP106E,LW-888,QR-580,MLP2,M-5,R42," + TP_Serial;

        public static string NIsbtnCodePageSetting = "MPD2,LPQ118,LPG4,KM-118,LP58B,KM-100,HTP-108K,HLP106B,ELP-108ES,HLP106A,HLP106D,HLP106E,LW-888,QR-580,R42,";

        public static string IsbtnParameterSetting = "MPD2,DP-24,DP-34,LPQ58,LPQ80,SMP-M240,SMP-M250,SMP-L258,SMP-L380," +
        "SM-L200,SM-L204,MPTEII,MLP2,MPT-II,MPT-II(BT4.0),MPTII-LV,MPT-III,M1,M2,MPT8,M-8,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K,L-2,L-3,M-5" +
        ",PPTII-A(ETH),PPTII-A,PICCO,MAX 58,MPRINT G58,MLP58A,LP58B,HKA57,R42,";

        public static string NIsbtnBarcodeTest = "MPD2,MLP58A,LP58B,DP-24,DP-34,LPQ58,LPQ80,MPT8,M-8" +
        ",SMP-L258,SMP-L380,MLP2,M-5,KM-100,HTP-108K,QR-580,LW-888,ELP-108ES,HLP106A" +
        ",HLP106B,HLP106D,HLP106E,R42,LPQ118,LPG4,KM-118,";

        public static string NIsbtnCharacterTest = "MPD2,PPTII-A(ETH),PPTII-A,PICCO,MAX 58,POS58A,MPRINT G58,MPT58-LV,LP58B,HKA57," +
        "KM-100,HTP-108K,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,MPT8,M-8,DP-24,DP-34" +
        ",LPQ58,LPQ80,L-2,L-3,SMP-L258,SMP-L380,MLP2,M-5,R42,MPT-II,MPT-II(BT4.0),MPTII-LV,M-1,";
        /// <summary>
        /// This list shares no model with OIsbtnBlockPrint below.
        /// </summary>
        public static string NIsbtnBlockPrint = "MPD2,MLP58A,MLP2,M-5,";

        public static string OIsbtnBlockPrint = "LP58B,DP-24,DP-34,LPQ58,LPQ80,L-2,L-3,SMP-L258,SMP-L380,";

        public static string NIsbtnPrintConfigInfo = "MPD2,PPTII-A(ETH),PPTII-A,PICCO,MAX 58,POS58A,MPRINT G58,MPT58-LV,HKA57" +
        ",DP-24,DP-34,LPQ58,LPQ80,L-2,L-3,SMP-L258,SMP-L380,MLP2,M-5,MPT-II,MPT-II(BT4.0),MPTII-LV,M-1,";

        public static string NIsbtnCutPaper10Times = "MPD2,DP-24,DP-34,LPQ58,LPQ80,PPTII-A(ETH),PPTII-A" +
        ",PICCO,MAX 58,POS58A,HKA57,SMP-M240,SMP-M250,SMP-L258,SMP-L380,SM-L200,SM-L204,MPRINT G58" +
        ",L-2,L-3,MLP2,MPT-II,MPT-II(BT4.0),MPTEII,MPTII-LV,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K,MPT8,M-1,M-2,M-5,M-6,M-8" +
        ",MLP58A,LP58B,MPT58-LV,R42,";

        public static string NIsbtnMonyBoxTest = "MPD2,L-2,L-3,SMP-M240,SMP-M250,SM-L200,SM-L204" +
        ",MLP2,MPT-II,MPT-II(BT4.0),MPTEII,MPTII-LV,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K,MPT8,M-1,M-2,M-5,M-6,M-8" +
        ",MLP58A,MPT58-LV,R42,";

        public static string NIsbtnCodePageTest = "MPD2,MLP58A,LP58B,MPT58-LV,KM-100,ELP-108ES,HTP-108K,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580" +
        ",DP-24,DP-34,LPQ58,LPQ80,LPQ118,LPG4,KM-118,MPT8,M-8,SMP-L258,SMP-L380,MLP2,M-5,R42,MPT-II,MPT-II(BT4.0),MPTII-LV,M-1,";

        public static string NIsbtnPrinterStatus = "MPD2,MLP58A,LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,KM-100,HTP-108K,LW-888,QR-580,MPT8,M-8,MLP2,M-5,R42,";

        public static string NIsbtnPrintText = "";

        /// <summary>
        /// This field holds the string TP_Serial had at initialization, as do the later fields set
        /// from TP_Serial, StarProtocol or LPQ_Serial. Assigning a new value to the source field
        /// afterwards does not change them.
        /// </summary>
        public static string Isbtn2DCodeTest = TP_Serial;

        public static string IsbtnSetingAD = TP_Serial;

        /// <summary>
        /// HLP106_Serial is appended to this list, so names such as LPQ118 and R42 come from that
        /// field rather than from this literal.
        /// </summary>
        public static string NIsbtnHardwareInfo = "MPD2,PPTII-A(ETH),PPTII-A,PICCO,MAX 58,POS58A,MPRINT G58,LP58B,MLP58A,MPT58-LV,HKA57" +
        ",DP-24,DP-34,LPQ58,LPQ80,SMP-M240,SMP-M250,SMP-L258,SMP-L380,SM-L200,SM-L204,MPTEII,MPT-II,MPT-II(BT4.0),MPTII-LV,MPT8,M-8,MLP2,M-5," + HLP106_Serial;

        /// <summary>
        /// This field has the same value as NIsbtnIDSN below; they are separate fields and can be
        /// changed independently.
        /// </summary>
        public static string NIsButtonIDSN = "MPD2,";

        public static string NIsbtnIDSN = "MPD2,";

        public static string IsbtnRFID = "MPT8,M-8,";

        public static string IsbtnSellPrint = "TP801,TP805,TP806,POS80A,POS80B,POS80C,DT-210,DT-230,WT-810,WT-820" +
        ",SMP-R381,SMP-R385,SMP-R386,MAX80X,HKA80,STEP-5,STEP-5e,";

        public static string IsbtnLabelStyleSetting = "ELGIN i9,";

        public static string IsbtnDIPSetting = TP_Serial;

        public static string IsbtnSetPaperWidth = TP_Serial;

        /// <summary>
        /// This list mixes models from TP_Serial and PPTII_Serial with TM-58L, which no other field
        /// here contains.
        /// </summary>
        public static string IsbtnEthernetSetting = "TP801,TP805,TP806,POS80A,POS80B,POS80C,DT-210,DT-230" +
        ",WT-810,WT-820,PPTII-A(ETH),MAX 58,POS58A,MPRINT G58,TM-58L,MAX80X,HKA80,STEP-5,STEP-5e,";

        public static string IsbtnStartLearn = "LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K,R42,";

        /// <summary>
        /// R42 is the only entry here, and it also appears in IsbtnStartLearn above.
        /// </summary>
        public static string IsbtnCLSLearnFlag = "R42,";

        public static string IsbtnMaintenanceCounter = "SMP-M250,SM-L200,SM-L204,MPTEII,";

        public static string IsbtnDownloadWebPage = "PPTII-A(ETH),";

        public static string IsbtnUSBSetting = TP_Serial;

        public static string IsbtnSetManufactureID = StarProtocol;

        public static string IsbtnBlackMarkSetting = TP_Serial;

        public static string IsbtnFactorySetting = TP_Serial;

        public static string IsbtnSetSecretKey = LPQ_Serial;

        public static string IsbtnSetManufactureDate = "R42,";

        public static string NConnectTest = "LPQ118,LPG4,KM-118,ELP-108ES,HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K,R42,";

        /// <summary>
        /// MPD2 is not in this list; it is the only entry of DFU_Command_NoCall below.
        /// </summary>
        public static string DFU_Command = "LPQ118,LPG4,KM-118,ELP-108ES,HLP106A" +
        ",HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,HTP-108K" +
        ",PPTII-A(ETH),SMP-M250,SM-L200,SM-L204,MPTEII,MLP2,M-5,R42,";

        public static string DFU_Command_NoCall = "MPD2,";
    }
}
