/*
 * Two background worker classes drive device I/O through a shared TaskMgr. ThreadWriteOneItem
 * takes a device number and a list of ComWriteInf items from SetParameter, then writes them one by
 * one with Sendcomm.OneItemWrite until the list ends or WriteAbort sets the stop flag. It records
 * any failure in Download_WriteError, raises OnComplete, and then clears the error flags.
 * ThreadRegularReading loops over the devices in RunItemArr, reading one com per device per step
 * and moving to the next com in the cycle 103, 106, 107, 132, 171 each time the device list wraps.
 * It stores the results in DataRD and DataEmpty, updates the monitor state flags and recomputes
 * DataConnect. Each worker's thread can be started once, and WriteAbort or ProcEnd must be used to
 * stop it and wait for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Net.NetworkInformation;

namespace IXNOREX
{
    #region 1品目書き込みスレッドクラス
    /// <summary>
    /// 1品目書き込みスレッドクラス
    /// </summary>
    class ThreadWriteOneItem
    {
        /// <summary>
        /// 1品目書き込みスレッド完了通知
        /// </summary>
        public event EventHandler OnComplete;
        /// <summary>
        /// 1品目書き込みスレッドオブジェクト
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// スレッド中断状態
        /// </summary>
        private bool _bAbort;
        /// <summary>
        /// タスク一括管理クラス
        /// </summary>
        private TaskMgr _task;
        /// <summary>
        /// 書き込むExPCのコモンNO
        /// </summary>
        private int _nWriteEqNo;
        /// <summary>
        /// コモン書き込み情報リスト
        /// </summary>
        private List<ComWriteInf> _lstWritenCom;

        /// <summary>
        /// 書き込み中断可否
        /// </summary>
        public bool Abort { get { return _bAbort; } }
        /// <summary>
        /// ローディング画面表示状態設定
        /// </summary>
        public bool LoadingDisp { set { _bLoadingDisp = value; } }
        /// <summary>
        /// ローディング画面表示状態
        /// </summary>
        private bool _bLoadingDisp;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="task"></param>
        public ThreadWriteOneItem(TaskMgr task)
        {
            _task = task;
            _bAbort = false;
            // The thread is only created here; nothing runs until WriteStart, which needs
            // SetParameter called first so the loop has a device number and an item list.
            _thread = new Thread(ThreadMethod);
            //設定書き込み中はバックグラウンド処理にする必要がある。（ローディング画面のアニメーションのため）
            _thread.IsBackground = true;
            // Because the thread is a background thread, it does not keep the process alive if the
            // application exits during a write.
            _thread.Priority = ThreadPriority.Highest;
        }

        /// <summary>
        /// 書き込み時に必要な情報を渡します。
        /// </summary>
        /// <param name="Item"></param>
        public void SetParameter(int nEqNo, List<ComWriteInf> Item)
        {
            _nWriteEqNo = nEqNo;
            // Only the list reference is stored, so the worker reads the caller's list while it
            // runs.
            _lstWritenCom = Item;
        }

        /// <summary>
        /// 書き込みをスタートさせます。
        /// スレッド完了通知を行っていない場合は、通知が完了してからスタートしてください。
        /// </summary>
        public void WriteStart()
        {
            // A Thread object can be started only once; calling WriteStart a second time on the
            // same instance throws ThreadStateException, so each write needs a new
            // ThreadWriteOneItem.
            _thread.Start();
        }

        /// <summary>
        /// 書き込み中断。
        /// 書き込みの中断とJOINを行います。
        /// 通知を行っているスレッドはスレッド終了を確認してから使用してください。
        /// </summary>
        public void WriteAbort()
        {
            //スレッド中止
            _bAbort = true;
            //スレッド終了待つ
            _thread.Join();
        }

        /// <summary>
        /// スレッドメソッド
        /// </summary>
        private void ThreadMethod()
        {
            // The same device number is used for the write calls and, after the loop, as the index
            // into ComunicationError.
            int nExPCIndex = _nWriteEqNo;

            //コミ別に書き込んでいきます。
            int nDataNo = 0;
            ushort nCom, hundredsDigit;

            List<ComWriteInf> lstWrite = _lstWritenCom;

            // An exception ends the loop, so the remaining items are not written; completion is
            // still reported below, as a failed write.
            try
            {
                //データ毎に書き込み
                for (int i = 0; i < lstWrite.Count && !_bAbort; i++)
                {
                    // Each item carries its com number, digit selector, data number and per-item
                    // timeout, which are copied out before the write.
                    nCom = lstWrite[i].nCom;
                    hundredsDigit = lstWrite[i].hundredsDigit;
                    nDataNo = lstWrite[i].DataNo;

                    //QDMのデバガモードを解除するため、通信コモンタイムアウトは設定の2倍としている。
                    _task.QDMCom.TimeOut = lstWrite[i].TimeOut + _task.DeviceTimeout;

                    //連続書き込み
                    Common.GetDicKey(nCom, hundredsDigit, 1);

                    string sWriteData;
                    // The value is prefixed with four zeros before API.Right is applied with a
                    // width of 4, so short data strings are padded with leading zeros.
                    sWriteData = API.Right("0000" + lstWrite[i].szData, 4);
                    // The trailing true and the two zeros are passed unchanged for every item;
                    // only the device, com, data number and value vary.
                    Ecst nRet = _task.Sendcomm.OneItemWrite(nExPCIndex, nCom, 0, 0, nDataNo, sWriteData, true);
                    // The flag is sticky: the first non-OK result sets it and later results cannot
                    // clear it, so one failure marks the whole download as failed.
                    if (_task.Download_WriteError == false)
                    {
                        if (nRet != Ecst._OK)
                        {
                            _task.Download_WriteError = true;
                        }
                    }

                    // The 50 ms pause spaces the writes; the abort flag is checked only between
                    // items, so WriteAbort waits for the item in progress to finish.
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining writes and is reported as a write error and in
                // a message box titled with this method's name.
                _task.Download_WriteError = true;
                string strTrace = ex.Message;
                MessageBox.Show(strTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //完了を通知する
            SendComplete();
            //書き込みに失敗していたら、通信エラー解除
            if (_task.ComunicationError[nExPCIndex] == true)
            {
                // SendComplete runs the handlers synchronously before this reset, so OnComplete
                // handlers still see ComunicationError and Download_WriteError as this write left
                // them; the flags are cleared only afterwards.
                _task.ComunicationError[nExPCIndex] = false;
            }
            //書き込みに失敗していたら、書き込み失敗フラグを落とす
            if (_task.Download_WriteError == true)
            {
                _task.Download_WriteError = false;
            }
        }

        /// <summary>
        /// スレッド完了通知
        /// </summary>
        private void SendComplete()
        {
            // The null check skips the event when no handler is attached; handlers run on the
            // worker thread, not the UI thread.
            if (OnComplete != null)
            {
                EventArgs e = new EventArgs();
                OnComplete.Invoke(this, e);
            }
        }

    }
    #endregion

    #region 定周期処理スレッドクラス
    /// <summary>
    /// 定周期スレッドクラス
    /// </summary>
    class ThreadRegularReading
    {
        #region <<フィールド・プロパティ>>
        /// <summary>
        /// 定周期スレッドオブジェクト
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// スレッド中断状態
        /// true:スレッド中断中
        /// </summary>
        private bool _bAbort;
        /// <summary>
        /// タスク一括管理クラス
        /// </summary>
        private TaskMgr _task;

        /// <summary>
        /// コモン読取に使用するインデックス
        /// </summary>
        private int _nEqIndex;

        /// <summary>
        /// 複数のコモンを読み取るためのインデックス
        /// </summary>
        private short _nReadIndex;

        /// <summary>
        /// 定周期の中断状態
        /// </summary>
        public bool Abort { get { return _bAbort; } }

        #endregion

        #region <<メソッド>>
        /// <summary>
        /// メインコンストラクタ
        /// </summary>
        /// <param name="task"></param>
        public ThreadRegularReading(TaskMgr task)
        {
            _task = task;
            _bAbort = false;
            // _nEqIndex is a 1-based position in RunItemArr, hence the "- 1" when indexing.
            _nEqIndex = 1;
            // _nReadIndex selects which of the five regularly read coms is requested on the
            // current pass (see RegularComRWInf).
            _nReadIndex = 0;

            _thread = new Thread(ThreadMethod);
            //定周期スレッドは、優先度は少し高め。バックグラウンド。
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.AboveNormal;
        }

        /// <summary>
        /// 定周期スレッドの開始
        /// </summary>
        public void ProcStart()
        {
            //定数設定
            _nEqIndex = 1;

            _thread.Start();
        }

        /// <summary>
        /// 定周期の終了処理
        /// </summary>
        public void ProcEnd()
        {
            _bAbort = true;

            //終了を待つ
            _thread.Join();
        }

        /// <summary>
        /// スレッドメソッド
        /// </summary>
        private void ThreadMethod()
        {
            int nExitCnt = _task.OCK.ConnectCnt;

            try
            {
                //スレッド動作中ループ
                while (_bAbort == false)
                {
                    //1コモンビットデバイス読み出し
                    RegularReadingProc(_task.RunItemArr[_nEqIndex - 1]);

                    //次のExPCに進める
                    _nEqIndex++;

                    //実行リストカウントオーバーで先頭に戻る
                    if (_nEqIndex > _task.RunItemArr.Count)
                    {
                        // Wrapping back to position 1 after the last device means one pass visits
                        // every device once.
                        _nEqIndex = 1;
                    }

                    //先頭ExPCに戻ったら、次のコモンを読み込むために読み取りインデックスを進める。
                    if (_nEqIndex == 1)
                    {
                        // The com only advances after a full pass. With three devices, steps 1 to
                        // 3 read com 103 from each device and steps 4 to 6 read com 106; after
                        // five passes the cycle returns to 103.
                        _nReadIndex++;

                        if (_nReadIndex > 4)
                        {
                            _nReadIndex = 0;
                        }
                    }

                    // At 50 ms per step, one device's reading of a given com is refreshed about
                    // every 50 ms × device count × 5.
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the loop, such as indexing an empty RunItemArr, shows its
                // message and ends the thread; regular reading does not resume until a new
                // instance is started.
                string strTrace = ex.Message;
                MessageBox.Show(strTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 定周期の読み取りを行います。
        /// </summary>
        /// <param name="nEqNo"> 通信するExPCのコモンNO</param>
        /// <remarks>
        /// 通信する内容
        /// 制御デバイス：103
        /// 入力デバイス：106
        /// 出力デバイス：107
        /// ドキュメントエラー：132
        /// エラーCH：171
        /// </remarks>
        private void RegularReadingProc(int nEqNo)
        {
            try
            {
                // The device address is uppercased before it is passed to ReadDT.
                string eqAddr = _task.GetEqAddr(nEqNo);
                eqAddr = eqAddr.ToUpper();

                ushort nCom;
                string cKmk;
                string szValue;
                short nValueCnt;
                string szCurrKey = string.Empty;

                //通信で読み込むコモンを取得
                ComRWInf comdata = RegularComRWInf(_nReadIndex);
                nCom = comdata.nCom;

                szCurrKey = string.Empty;
                // Com_Kmk maps the com number to the code string that ReadDT expects.
                cKmk = _task.Com_Kmk[nCom];

                nValueCnt = (short)comdata.DataNo;

                // The word count is sent as four uppercase hex digits: 1 becomes "0001" and 40
                // becomes "0028".
                string szCom = string.Format("{0:x4}", nValueCnt); ;
                szCom = szCom.ToUpper();

                //QDMのTimeOut設定
                _task.QDMCom.TimeOut = comdata.TimeOut + _task.DeviceTimeout;

                szValue = string.Empty;
                try
                {
                    // If the read itself throws, the communication error is shown and the method
                    // returns early, leaving DataRD, DataEmpty and DataConnect as they were.
                    szValue = _task.Sendcomm.ReadDT(eqAddr, cKmk, szCom, 2);
                }
                catch (Exception ex)
                {
                    string strTrace = ex.Message;
                    _task.Sendcomm.CommErrorShow();
                    return;
                }

                //應答結果からエラーコードを抽出
                Ecst nRet;
                // ComErrMk turns the raw response into a status, and only _OK lets the values be
                // stored.
                nRet = _task.ComErrMk(nEqNo, szValue);

                //正常応答
                if (nRet == Ecst._OK)
                {
                    //応答データをDataRDに格納する
                    for (ushort index = 0; index < nValueCnt; index++)
                    {
                        short sValue;// short型で読込むので、強制的に変換
                        // Response values are taken by 1-based index, parsed from hex and cast to
                        // short. A parsed value of 65535 therefore becomes -1, matching the
                        // device's signed 16-bit words.
                        sValue = (short)API.ConvHexToInt(_task.QDMCom.GetNData(null, index + 1));

                        ushort sznCom;
                        string key;

                        // Block entries map to consecutive coms starting at nCom, all stored under
                        // digit 0 for this device.
                        sznCom = (ushort)(nCom + index);
                        key = Common.GetDicKey(sznCom, 0, nEqNo);
                        _task.DataRD[key] = sValue;
                        _task.DataEmpty[key] = false;
                    }
                    //定周期読込の対象コモンの場合
                    MonitorUpdate(nEqNo, nCom);
                }
                //応答エラー
                else
                {
                    // Every key of the read block is marked empty, so the monitor stops using
                    // values left over from an earlier good read.
                    for (ushort index = 0; index < nValueCnt; index++)
                    {
                        ushort sznCom;
                        string key;
                        sznCom = (ushort)(nCom + index);
                        key = Common.GetDicKey(sznCom, 0, nEqNo);
                        _task.DataEmpty[key] = true;
                    }
                }

                //正常応答確立判定
                _task.DataConnect = false;
                // DataConnect is recomputed after every read: it is true if at least one device in
                // RunItemArr has a non-empty com 103 value, and false only if every device's 103
                // value is marked empty.
                foreach (short nTempNo in _task.RunItemArr.ToList<short>())
                {
                    string szTempKey = Common.GetDicKey(103, 0, nTempNo);

                    if (_task.DataEmpty[szTempKey] == false)
                    {
                        _task.DataConnect = true;
                        break;
                    }
                }

                //スレッド停止指示が出ていたらポートを閉じる
                if ((_bAbort == true) && (_task.ComPortOpen == true) && (_task.QDMCom != null))
                {
                    // The port is closed only on the pass that runs after ProcEnd has set the
                    // abort flag; ProcEnd's Join then returns once that pass and the loop have
                    // finished.
                    _task.QDMCom.PortClose();
                    _task.ComPortOpen = false;
                }

            }
            catch (Exception ex)
            {
                // A failure anywhere else in this pass is shown through CommErrorShow and
                // swallowed, so the loop moves on to the next device.
                string strTrace = ex.Message;
                _task.Sendcomm.CommErrorShow();
            }
        }

        /// <summary>
        /// 定周期に読み込むReadIndexのコモン（1つ）を返します
        /// </summary>
        /// <param name="nReadIndex">コモン読取用インデックス</param>
        /// <returns></returns>
        public ComRWInf RegularComRWInf(short nReadIndex)
        {
            ComRWInf comdata = new ComRWInf();

            // Indexes above 4 are folded back to 0, so an out-of-range index reads com 103.
            if (nReadIndex > 4)
            {
                nReadIndex = 0 ;
            }

            // Each of the five cases requests a single word (DataNo 1) with a 300 ms base timeout.
            // That timeout is added to DeviceTimeout before it is set on QDMCom.
            switch (nReadIndex)
            {
                // 制御0
                case 0:
                    comdata.nCom = 103;
                    comdata.hundredsDigit = 0;
                    comdata.DataNo = 1;
                    comdata.TimeOut = 300;
                    break;
                // 入力
                case 1:
                    comdata.nCom = 106;  
                    comdata.hundredsDigit = 0;
                    comdata.DataNo = 1;
                    comdata.TimeOut = 300;
                    break;
                // 出力
                case 2:
                    comdata.nCom = 107;  
                    comdata.hundredsDigit = 0;
                    comdata.DataNo = 1;
                    comdata.TimeOut = 300;
                    break;
                // ドキュメントエラー
                case 3:
                    comdata.nCom = 132;  
                    comdata.hundredsDigit = 0;
                    comdata.DataNo = 1;
                    comdata.TimeOut = 300;
                    break;
                // エラーCH
                case 4:
                    comdata.nCom = 171;  
                    comdata.hundredsDigit = 0;
                    comdata.DataNo = 1;
                    comdata.TimeOut = 300;
                    break;
                // 制御0から40個分
                default:
                    comdata.nCom = 103;  
                    comdata.hundredsDigit = 1;
                    comdata.DataNo = 40;
                    comdata.TimeOut = 300;
                    break;
            }

            return comdata;
        }

        /// <summary>
        /// 監視画面内容更新
        /// </summary>
        /// <param name="nEqNo"></param>
        /// <param name="sznCom"></param>
        private void MonitorUpdate(int nEqNo, ushort sznCom)
        {
            // Only coms 103, 106 and 107 feed the monitor state flags; values read for 132 and 171
            // stay in DataRD only.
            switch (sznCom)
            {
                case 103:
                    _task.Mon1_StateFlag[nEqNo].IntData = _task.DataRD[Common.GetDicKey(103, 0, nEqNo)];
                    break;
                case 106:
                    _task.Input_StateFlag[nEqNo].IntData = _task.DataRD[Common.GetDicKey(106, 0, nEqNo)];
                    break;
                case 107:
                    _task.Output_StateFlag[nEqNo].IntData = _task.DataRD[Common.GetDicKey(107, 0, nEqNo)];
                    break;
            }
        }

        /// <summary>
        /// 小数点情報付き文字列作成
        /// </summary>
        /// <param name="sValue"></param>
        /// <param name="sDigit"></param>
        /// <returns></returns>
        private string MakeText(short sValue, short sDigit)
        {
            string strReturn = string.Empty;

            double dVal = sValue / Math.Pow(10d, sDigit);

            switch (sDigit)
            {
                case 0:
                    strReturn = string.Format("{0:F0}", dVal); break;
                case 1:
                    strReturn = string.Format("{0:F1}", dVal); break;
                case 2:
                    strReturn = string.Format("{0:F2}", dVal); break;
                case 3:
                    strReturn = string.Format("{0:F3}", dVal); break;
                case 4:
                    strReturn = string.Format("{0:F4}", dVal); break;
                default:
                    break;
            }
            return strReturn;

        }

        #endregion
    }
    #endregion

}
