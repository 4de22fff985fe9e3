/*
 * Reads a list of device items on a background thread and shows progress in a formReadDisp window.
 * The caller calls SetParameter, may set LoadingDisp, and then calls ReadStart; ReadAbort or the
 * form's cancel button stops the read. The outer loop walks the items and the inner loop sends
 * each item to every device in the device list through TaskMgr.Sendcomm, updating progress after
 * each item. When the loops end, a warning is shown if any device reports a communication error.
 * SendComplete then copies values from TaskMgr.DataRD into TaskMgr and raises OnComplete.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IXNOREX.Properties;

namespace IXNOREX
{
    //---------------------------------------
    // QDM通信をスレッド化し快適通信
    //---------------------------------------

    internal class ThreadRead
    {
        /// <summary>
        /// Raised by SendComplete on the worker thread, not the UI thread, after a read that
        /// succeeded, failed or was aborted.
        /// </summary>
        public event EventHandler OnComplete;           // 処理完了

        private Thread _thread;

        public bool Abort
        {
            get { return this._bAbort; }
        }

        private bool _bAbort;

        private TaskMgr _task;

        private int _nReadEqNo;

        #region 入力
        private bool _ReloadAfterWriteFlg;
        private List<ComRWInf> _lstReadItems;
        #endregion 入力

        private bool _bLoadingDisp;
        public bool LoadingDisp { set { this._bLoadingDisp = value; } }     // 呼び出し元画面にて常に表示中

        private double _dProgressValue;
        public double ProgressValue { get { return this._dProgressValue; } }

        public ThreadRead(TaskMgr task)
        {
            this._task = task;
            this._bAbort = false;
            // The thread is created once here, and a .NET Thread can be started only once, so each
            // ThreadRead instance runs a single read.
            this._thread = new System.Threading.Thread(ThreadMethod);
            this._thread.IsBackground = true;
            this._thread.Priority = System.Threading.ThreadPriority.Highest;
        }

        #region 2020.02.18 ReadWrite共有へ

        internal List<short> _RunnEqNoArr = new List<short>();
        /// <summary>
        /// Must be called before ReadStart. It stores the list references as given; ThreadMethod
        /// reads them when it runs.
        /// </summary>
        public void SetParameter(List<short> RunnEqNoArr, List<ComRWInf> lstItems, bool ReloadAfterWriteFlg = false)
        {
            _RunnEqNoArr = RunnEqNoArr;
            _lstReadItems = lstItems;
            _ReloadAfterWriteFlg = ReloadAfterWriteFlg;
        }
        #endregion 2020.02.18 ReadWrite共有へ


        /// <summary>
        /// 送信処理を開始
        /// </summary>
        public void ReadStart()
        {
            this._thread.Start();
        }

        /// <summary>
        /// 送信处理中断
        /// </summary>
        public void ReadAbort()
        {
            this._bAbort = true;
            // Join blocks the caller until ThreadMethod has finished, including SendComplete and
            // any OnComplete handler.
            this._thread.Join();
        }

        public bool SIFReadFlg = false;

        #region スレッド実装

        /// <summary>
        /// スレッド処理部
        /// </summary>
        private void ThreadMethod()
        {  
            ushort nCom;
            int DataNo;
            int nHkt;

            // The item list reference is read once, so a later SetParameter call does not change
            // the item loop already running.
            List<ComRWInf> lstReadItems = _lstReadItems;

            formReadDisp _form = null;

            try
            {
                _form = new formReadDisp(_task);

                // 2020.03.19 Message変更
                if (_ReloadAfterWriteFlg == true)
                {
                    _form.Message = Resources.msg161;        // 運転停止中のみ書込み
                }
                else
                {
                    _form.Message = Resources.msg017;       // リード
                }

                if (this._bLoadingDisp == true)
                {
                    _form.ShowScreen();
                }

                for (int j = 0; j < lstReadItems.Count; j++)
                {
                    #region SIF slave read

                    // Each item loop iterates over its own copy of the device list.
                    List<short> _RdEqNoList = new List<short>(_RunnEqNoArr);
                    foreach (var ReadEqNo in _RdEqNoList.ToList())
                    {
                        // A cancel from the progress form takes the same abort path as ReadAbort.
                        if (_form.CancelFlag)
                        {
                            this._bAbort = true;
                        }

                        if (this._bAbort)
                        {
                            // On abort the port is closed and ComPortOpen is cleared, so TaskMgr
                            // sees the port as closed.
                            if ((_task.QDMCom != null) && (_task.ComPortOpen == true))
                            {
                                _task.QDMCom.PortClose();
                                _task.ComPortOpen = false;
                            }
                            // This break leaves the device loop; the item loop stops below.
                            break;
                        }

                        // Only nCom, hundredsDigit, DataNo and TimeOut are used; Ch24Flg is not
                        // read here.
                        nCom = lstReadItems[j].nCom;
                        DataNo = lstReadItems[j].DataNo;
                        nHkt = lstReadItems[j].hundredsDigit;

                        // 2020.02.18 QDM送信毎のタイムアウト時間指定
                        _task.QDMCom.TimeOut = lstReadItems[j].TimeOut;

                        _task.Sendcomm.OneItemRead(ReadEqNo, nCom, nHkt, DataNo,false);
                        #endregion

                        // A 50 ms pause separates each send, and DoEvents then processes pending
                        // window messages.
                        Thread.Sleep(50);

                        System.Windows.Forms.Application.DoEvents();
                    }

                    if (this._bAbort)
                    {
                        break;
                    }

                    // 進捗度の変更
                    this._dProgressValue = ((j + 1) / (double)lstReadItems.Count) * 100;
                    _form.ProgressValue = this._dProgressValue;
                    _form.lblpercent.Text = (int)this._dProgressValue + "% " + Resources.msg0181 + "...";
                    _task._dProgressValue = this._dProgressValue;
                }
             

                if (this._bLoadingDisp == true)
                {
                    _form.CloseScreen();
                }

                // At most one warning is shown, even if several devices have communication errors.
                foreach (var ReadEqNo in _RunnEqNoArr.ToList())
                {
                    if (_task.ComunicationError[ReadEqNo] == true)
                    {
                        string message = string.Format(Resources.msg143);
                        MessageBox.Show(message, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The form is created first in the try block, so a failure in its constructor
                // leaves _form null.
                if (_form != null)
                {
                    _form.CloseScreen();
                }
                // A failure sets SIFReadFlg, so SendComplete does not copy the input and option
                // flags from an incomplete read buffer.
                this.SIFReadFlg = true;
                string message = ex.Message;
                MessageBox.Show(message, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // 処理完了通知
            SendComplete();
        }

        /// <summary>
        /// 処理完了の通知を行う
        /// </summary>
        private void SendComplete()
        {
            if (this.OnComplete != null)
            {
                // The copy runs before the handler, so the handler sees the new flag values. An
                // aborted read leaves the flags as they were.
                if (SIFReadFlg == false && !this._bAbort)
                {
                    //伝送ロット番号
                    _task.RD_VER_number_text = API.Right("0000" + API.ConvShortToHex(_task.DataRD[Common.GetDicKey(142, 0, 1)]), 4);

                    //QDM入力
                    foreach (var ReadEqNo in _RunnEqNoArr.ToList())
                    {
                        // Items 138 and 137 are keyed by device number, so each device in the list
                        // gets its own communication and option flags.
                        _task.CommunnicationFlag[ReadEqNo].IntData = _task.DataRD[Common.GetDicKey(138, 0, ReadEqNo)];
                        _task.OptionFlag[ReadEqNo].IntData = _task.DataRD[Common.GetDicKey(137, 0, ReadEqNo)];
                    }
                }

                EventArgs e = new EventArgs();
                this.OnComplete(this, e);
            }
        }

        #endregion スレッド実装
    }
}
