using System.Drawing;

namespace IXNOREX
{
    /// <summary>
    /// This holds one control's saved layout and font, with every field public and filled in by the
    /// caller.
    /// </summary>
    public struct ControlPositionType
    {
        public float Left;
        public float Top;
        public float Width;
        public float Height;
        public float FontSize;
        public string FontName;
        public long Fontcolor;
        public FontStyle FontStyle;
        public string TextAlign;
        public string Text;
        public string Shape;
        public float order;
        public string Name;
        public System.Drawing.Font Font;
    }

    public enum ERDFs
    {
        _NoneFile,      // なし
        _ReadFile,      // Readファイル
        _QDMFile,       //Quick应用工具fileData
        _CopyData,      // コピーデータ
        _ScreenSettingValue
    };

    /// <summary>
    /// Lower and Upper are the bounds, and Digit is the decimal place count.
    /// </summary>
    public struct RANGE
    {
        public float Lower;
        public float Upper;
        public short Digit;
    }

    public enum INPUTTYPE
    {
        _M,
        _A,
        _V
    };

    public enum OUTTYPE
    {
        _Relay,
        _SSR,
        _OpenCollector,
        _Triac,
        _DC420mA,
        _DC020mA,
        _DC01V,
        _DC05V,
        _DC15V,
        _DC010V
    };

    public enum HEATERTYPE
    {
        _None,
        _1Phase20A,
        _1Phase100A,
        _3Phase20A,
        _3Phase100A
    };

    public enum EThreadState
    {
        Processing,
        End,
        Abort
    }

    // 通信処理状態
    public enum ECState
    {
        END,
        READ,
        SHOW
    }

    // コマンド受信状態
    public enum Ecst
    {
        /// <summary>
        /// _NG is set to 99 so the codes after _OK still count on from 1 (_NonCmd = 1 up to
        /// _ErrorEnd = 9) without hitting it.
        /// </summary>
        _NG = 99,       // NG
        _OK = 0,        // OK
        _NonCmd,        // コマンドが存在しない
        _NonItem,       // アイテムがない
        _OutRange,      // アイテム設定範囲外
        _ATStat,        // 自動チューニング中
        _KeyStat,       // キースイッチがOFF状態
        _NonRespon,     // 応答なし
        _chksum,        // チェックサムエラー応答
        _ReSendRequest,  // 再送要求
        _ErrorEnd,      // 再送回数オーバー
    }

    // 2018.08.01 ControlMgrより移動
    public enum EPID
    {
        _OnOff,     // ON-OFF
        _P,         // P
        _PI,        // PI
        _PD,        // PD
        _PID,       // PID
        _I,         //I
    }

    //----------------
    // ノードレベル
    //----------------
    public static class NodeName  // NodeName.  
    {
        /// <summary>
        /// The node numbers are not in order: the top-level screens use 0 to 4 and the sub-screens
        /// begin at 100.
        /// </summary>
        public const short
              _Monitor = 0,     // モニタ
              _Unten = 1,       // 運転操作
              _Control = 100,   // 制御
              _Alarm = 101,     // アラーム
              _Input = 102,     // 入力
              _Output = 103,    // 出力
              _BasicSet = 104,  // 基本設定
              _Kakuchou = 2,    // 拡張
              _Option = 3,      // オプション仕様
              _DetailSet = 105,      // 詳細設定
            _ErrorHistory= 106, // エラー履歴
            _ProductAbout = 4;  // 製品情報
    }

    public static class CHANNELNo
    {
        /// <summary>
        /// Channel numbers start at 0, so CH1 is the first index into per-channel arrays.
        /// </summary>
        public const int
            CH1 = 0,    //0ch目のアクセスコードor状態→LDもしくは計算により……
            CH2 = 1,    //1ch目
            CH3 = 2,    //2ch目
            CH4 = 3;    //3ch目
    }

    //--------------
    // タスク区分
    //--------------
    public enum EListType
    {
        _AllRD,
        _CH1RD,
        _CH2RD,
        _CH3RD,
        _CH4RD,
        _OnlineRD,
        _InputRD,
        _UpSclRD,
        _DnSclRD,
        _Alm1RD,
        _Alm2RD,
        _Alm3RD,
        _Alm4RD,
        _WRITEALL,
        /// <summary>
        /// _OneKmk is fixed at 15, which leaves 14 unused; the entries after it count on from 16.
        /// </summary>
        _OneKmk = 15,
        _PID,
        _TaniCFRD,
        _SeigyoDousa,    //項目設定
        _IDTen,
        _SIF,
        _AutoManuChange,
        _SeigyoONOFF,
        _EventInType,
        _InputFunc,
        _OutFunc,
        _Expansion,
        _WRITEALL_QDM1_2CH,
        _ControlAllowProbihite,
        _RDWhenDownload,
        _SIFSlave,
    }
#region 
    //2021.01.15
    public enum OnlineStatus
    {
        _Online,
        _Offline,
        _OnlinetoOfflineDuring,
        _OfflineToOnlineDuring,
    }
#endregion 

}

namespace IXNOREX

{
    //-------------
    // タスク制御用
    //-------------
    public struct ComRWInf
    {
        /// <summary>
        /// One entry in a read list, where nCom, hundredsDigit and DataNo are passed on to
        /// OneItemRead.
        /// </summary>
        public ushort nCom;
        public ushort hundredsDigit;
        public short DataNo;
        /// <summary>
        /// This timeout is applied to the port before this item is sent, and it replaces the port's
        /// previous value.
        /// </summary>
        public short TimeOut;   // 2020.02.18 送信毎
        public bool Ch24Flg;
    }

    public struct ComWriteInf
    {
        public ushort nCom;
        public ushort hundredsDigit;
        public short DataNo;
        public short TimeOut;   // 2020.02.18 送信毎
        public string szData;
    }

    public static class CHANEL_INDEX
    {
        public const int
            PV_Dif = 0,//0番目チャンネル PV微分値
            PV_True = 1,//1番目チャンネルPV"
            SV = 2,//2番目チャンネル SV
            MV = 3; //3番目チャンネル　現在値モニタ
    }
    /// <summary>
    /// Each channel takes four slots in a row, so a slot index is channel index times 4 plus the
    /// CHANEL_INDEX offset, for example SV on CH3 is 2*4+2 = 10.
    /// </summary>
    public static class CHANEL_INDEX_CHNo
    {
        public const int
            PV_Dif_CH1 = 0,//0番目チャンネル PV微分値
            PV_True_CH1 = 1,//1番目チャンネルPV"
            SV_CH1 = 2,//2番目チャンネル SV
            MV_CH1 = 3, //3番目チャンネル　現在値モニタ
            PV_Dif_CH2 = 4,//0番目チャンネル PV微分値
            PV_True_CH2 = 5,//1番目チャンネルPV"
            SV_CH2 = 6,//2番目チャンネル SV
            MV_CH2 = 7, //3番目チャンネル　現在値モニタ
            PV_Dif_CH3 = 8,//0番目チャンネル PV微分値
            PV_True_CH3 = 9,//1番目チャンネルPV"
            SV_CH3 = 10,//2番目チャンネル SV
            MV_CH3 = 11, //3番目チャンネル　現在値モニタ
            PV_Dif_CH4 = 12,//0番目チャンネル PV微分値
            PV_True_CH4 = 13,//1番目チャンネルPV"
            SV_CH4 = 14,//2番目チャンネル SV
            MV_CH4 = 15; //3番目チャンネル　現在値モニタ
    }
}

namespace IXNOREX
{
    /// <summary>
    /// Bit masks of the QDM status word (item 103, Mon1_StateFlag), passed to
    /// StateMgr.BitONCheck. The bit positions are not documented in the code; each name is
    /// given its own bit.
    /// </summary>
    public enum EStateBit
    {
        AT = 0x0001,                        // 自動チューニング中
        ControlAllowed_Prohibited = 0x0002, // 制御許可禁止
    }

    /// <summary>
    /// Screen numbers compared with TaskMgr.SelectedNodeNo by formOutputSetting. The values lie
    /// outside the node numbers 0 to 4 the main grid uses, so no grid node matches them.
    /// </summary>
    public enum ERDFNo
    {
        Temp = 5,
        MV = 6,
    }

    /// <summary>
    /// Status groups held in item 137 (TaskMgr.OptionFlag); a device of any of these groups
    /// gets editable rows in formOutputSetting.
    /// </summary>
    public enum EStatusGroup
    {
        HC_UDC,
        QUD,
        PRH_PRF_QDH,
        TOS,
    }

    /// <summary>
    /// Combo item indexes of the event output selection; the item index equals the bit value,
    /// so cSELECT_ON (index 0) clears the bit.
    /// </summary>
    public enum EMainEventOut
    {
        cSELECT_ON = 0,
        cSELECT_OFF = 1,
    }
}
