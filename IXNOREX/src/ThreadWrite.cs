/*
 * Writes values buffered in _task.DataRD to each selected device on one background thread, item by
 * item, while a progress form shows the percentage done. The caller sets the devices and items
 * with SetParameter, then calls WriteStart; WriteAbort raises the abort flag and waits for the
 * thread to end. After the loop, a warning box reports communication or write errors. SendComplete
 * then raises OnComplete and either restores DataRD from DataTemporary or marks the data as
 * matching the device. Last, the per-device communication error flags and Download_WriteError are
 * cleared for the next run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace IXNOREX
{
    /// <summary>
    /// RD処理を行うクラス
    /// </summary>
    class ThreadWrite
    {
        public event EventHandler OnComplete;

        public bool Abort
        {
            get { return _bAbort; }
        }

        public bool LoadingDisp
        {
            set { _bLoadingDisp = value; }
        }

        public double ProgressValue
        {
            get { return _dProgressValue; }
        }

        /// <summary>
        /// Device numbers to write to, replaced by SetParameter. Each loop walks a ToList snapshot
        /// of it.
        /// </summary>
        internal List<short> _nWriteEqNoArr = new List<short>();

        Thread _thread;
        /// <summary>
        /// Set by WriteAbort from the caller's thread or by the form's cancel; checked before every
        /// single write.
        /// </summary>
        bool _bAbort;
        TaskMgr _task;
        List<ComRWInf> _lstWritenComs;
        bool _bLoadingDisp;
        double _dProgressValue;
        /// <summary>
        /// When true, failed writes are not added to ComErrorLst, but they still set
        /// Download_WriteError.
        /// </summary>
        public bool SIFWriteFlg;



        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="task">TaskMgr</param>
        public ThreadWrite(TaskMgr task)
        {
            _task = task;
            _bAbort = false;

            // A Thread can be started only once, so each instance carries out one write run.
            _thread = new Thread(ThreadMethod);
            _thread.IsBackground = true;
            _thread.Priority = ThreadPriority.Highest;
        }

        /// <summary>
        /// スレッドで使用するパラメータを設定
        /// </summary>
        /// <param name="RunnEqNoArr"></param>
        /// <param name="lstItems"></param>
        public void SetParameter(List<short> RunnEqNoArr, List<ComRWInf> lstItems)
        {
            _nWriteEqNoArr = RunnEqNoArr;
            _lstWritenComs = lstItems;
        }

        /// <summary>
        /// スレッド開始
        /// </summary>
        public void WriteStart()
        {
            _thread.Start();
        }

        /// <summary>
        /// スレッドに停止命令
        /// </summary>
        public void WriteAbort()
        {
            _bAbort = true;
            // Join blocks until ThreadMethod has finished, including any warning boxes and
            // SendComplete.
            _thread.Join();
        }


        /// <summary>
        /// スレッドメソッド
        /// </summary>
        private void ThreadMethod()
        {
            // Declared outside the try so that the catch can close the form if it was created.
            formReadDisp Fs = null;
            try
            {
                string s;
                string StrGetData = "";
                Fs = new formReadDisp(_task);
                Fs.Message = Properties.Resources.msg018;
                List<ComRWInf> lstItems = _lstWritenComs;

                if (_bLoadingDisp)
                {
                    Fs.ShowScreen();
                }

                // Outer loop over items, inner over devices, so every device gets one item before
                // the next item is sent.
                for (int i = 0; i < lstItems.Count; i++)
                {
                    foreach(short nEqNo in _nWriteEqNoArr.ToList())
                    {
                        if (Fs.CancelFlag)
                        {
                            _bAbort = true;
                        }

                        //■通信スレッド停止
                        if (_bAbort == true)
                        {
                            // The break leaves only the device loop. On each later item the flag
                            // is still set and the port is already marked closed, so the break
                            // comes at once and the remaining items are skipped without writing.
                            if (_task.QDMCom == null || _task.ComPortOpen == false)
                            {
                                break;
                            }

                            _task.QDMCom.PortClose();
                            _task.ComPortOpen = false;
                            break;
                        }

                        ushort kmk = lstItems[i].nCom;
                        ushort ch = lstItems[i].hundredsDigit;
                        int wDataNo = lstItems[i].DataNo;

                        // Each write waits the item's own timeout plus the device-wide timeout.
                        _task.QDMCom.TimeOut = lstItems[i].TimeOut + _task.DeviceTimeout;
                        StrGetData = "";

                        // DataNo 0 sends the single value at key kmk; otherwise DataNo values are
                        // taken from the consecutive keys kmk, kmk+1, and so on. Each value is
                        // padded to four hex digits: "1A" becomes "00001A", and its right four
                        // characters give "001A". So DataNo 3 gives 12 characters.
                        if (wDataNo == 0)
                        {
                            s = Common.GetDicKey(kmk, ch, nEqNo);

                            short value = _task.DataRD[s];
                            StrGetData = StrGetData + API.Right("0000" + API.ConvShortToHex(value), 4);
                        }
                        else
                        {
                            for (int j = 0; j < wDataNo; j++)
                            {
                                s = Common.GetDicKey((ushort)(kmk + j), ch, nEqNo);

                                short value = _task.DataRD[s];
                                StrGetData = StrGetData + API.Right("0000" + API.ConvShortToHex(value), 4);
                            }
                        }

                        Ecst ecRet = _task.Sendcomm.OneItemWrite(nEqNo, kmk, ch, ch, wDataNo, StrGetData, false);

                        // The error is stored at slot ComErrorNo, and then the counter moves on to
                        // the next slot.
                        if (ecRet != Ecst._OK && !SIFWriteFlg)
                        {
                            _task.ComErrorLst.KmkIndex[_task.ComErrorNo] = kmk;
                            _task.ComErrorLst.CHIndex[_task.ComErrorNo] = ch;
                            _task.ComErrorLst.neqNoIndex[_task.ComErrorNo] = (ushort)nEqNo;
                            _task.ComErrorLst.ErrorIndex[_task.ComErrorNo] = ecRet;
                            _task.ComErrorNo++;
                        }

                        //１回でもエラーが出たらエラーのため
                        if(_task.Download_WriteError == false && ecRet != Ecst._OK)
                        {
                            _task.Download_WriteError = true;
                        }

                        // DoEvents pumps this thread's messages, the thread that created Fs, so
                        // the form can repaint and register a cancel.
                        Thread.Sleep(50);
                        Application.DoEvents();
                        // Progress counts items, not devices, so all devices of one item show the
                        // same value: with 4 items, i = 1 gives 50%. The label shows the value cut
                        // to a whole number.
                        _dProgressValue = ((double)(i + 1) / lstItems.Count) * 100;
                        Fs.ProgressValue = _dProgressValue;
                        Fs.lblpercent.Text = (int)_dProgressValue + "% " + Properties.Resources.msg0181 + "...";

                    }
                }

                if (_bLoadingDisp)
                {
                    Fs.CloseScreen();
                }

                // The loop ends at the first warning: the first device with a communication error,
                // or else a refused write.
                bool bAnyComError = _nWriteEqNoArr.Any(n => _task.ComunicationError[n]);
                foreach(short nEqNo in _nWriteEqNoArr.ToList())
                {
                    //アップ/ダウンエラー時、通信エラーかアップ/ダウンどちらのエラーか
                    if (_task.ComunicationError[nEqNo] == true)
                    {
                        _task.DownloadComunicationError = true;
                        _task.FormErrorUpdateReq = true;

                        if (_task.Download_WriteError == true)
                        {
                            _task.FormErrorUpdateReq = true;
                            s = string.Format(Properties.Resources.msg150);
                            MessageBox.Show(s, Properties.Resources.msg000,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            s = string.Format(Properties.Resources.msg144);
                            MessageBox.Show(s, Properties.Resources.msg000,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        break;
                    }
                    else
                    {
                        // Reached only when no device had a communication error, so the first
                        // device shows msg150 once and ends the loop.
                        if(_task.Download_WriteError == true && !bAnyComError)
                        {
                            _task.FormErrorUpdateReq = true;
                            s = string.Format(Properties.Resources.msg150);
                            MessageBox.Show(s, Properties.Resources.msg000,
                                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                if (Fs != null)
                {
                    Fs.CloseScreen();
                }
                // An interrupted write counts as failed, so SendComplete does not commit it.
                _task.Download_WriteError = true;
                string s = ex.Message;
                MessageBox.Show(s, MethodBase.GetCurrentMethod().Name);
            }

            // Runs after both the normal and the exception path, and before the flags below are
            // cleared, so it still sees this run's errors.
            SendComplete();

            // Cleared after SendComplete so that the next run starts without old errors.
            foreach(short nEqNo in _nWriteEqNoArr.ToList())
            {
                if (_task.ComunicationError[nEqNo] == true)
                {
                    _task.ComunicationError[nEqNo] = false;
                }
            }

            if(_task.Download_WriteError == true)
            {
                _task.Download_WriteError = false;
            }
        }

        /// <summary>
        /// 処理完了イベントを発行します
        /// </summary>
        void SendComplete()
        {
            // With no handler attached, none of the follow-up below runs: neither the restore nor
            // the state change.
            if (OnComplete != null)
            {
                EventArgs e = new EventArgs();
                OnComplete(this, e);

                // The returned list is not used here; the same call is made again as an argument
                // when restoring.
                _task.GetItemList(EListType._AllRD, 0);

                // Only data that came from a copy or a file is handled here; other states are left
                // unchanged.
                if (_task.RDFStat == ERDFs._CopyData || _task.RDFStat == ERDFs._ReadFile)
                {
                    //コピー / 編集ファイルからの読込はパラメータを戻しておく
                    if (_nWriteEqNoArr.Any(n => _task.ComunicationError[n]) || _task.Download_WriteError == true || _bAbort)
                    {
                        // On failure or cancel, the edited values are put back from DataTemporary.
                        _task.DictionaryCopy(_task.DataTemporary, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
                    }
                    else
                    {
                        // On success, the edited values now match the device, so the state
                        // switches to device data and both displays are asked to refresh.
                        _task.ReadStat = true;
                        _task.RDFStat = ERDFs._QDMFile;
                        _task.SubDispUpdateReq = true;
                        _task.DispUpdateReq_CH2or4_TorD = true;
                    }
                }
            }
        }
    }
}
