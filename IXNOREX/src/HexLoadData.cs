namespace IXNOREX
{
    /// <summary>
    /// HEXファイルタグクラス
    /// </summary>
    public class HexLoadData
    {
        /// <summary>
        /// オフセット値（開始アドレス）
        /// </summary>
        private int _Offset;

        /// <summary>
        /// オフセット値（開始アドレス）
        /// </summary>
        public int Offset
        {
            // Start address that the loaded data belongs at.
            get { return _Offset; }
            set { _Offset = value; }
        }

        /// <summary>
        /// データ
        /// </summary>
        private string _Data;

        /// <summary>
        /// データ
        /// </summary>
        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// アドレスエリアサイズ
        /// </summary>
        private int _Size;

        /// <summary>
        /// アドレスエリアサイズ
        /// </summary>
        public int Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public HexLoadData()
        {
            _Offset = 0;
            // Size is not set here, so it stays 0 until assigned. Data starts as an empty string
            // rather than null, so callers can read its length right after construction.
            _Data = "";
        }
    };
}
