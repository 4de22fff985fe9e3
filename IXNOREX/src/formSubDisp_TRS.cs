/*
 * Sends settings out and reads them back through ThreadWrite and ThreadRead workers that share one
 * TaskMgr. Each send or receive starts its worker, hooks a completion handler, sets MainDispEnable
 * false and starts tmRefresh. While a worker field is non-null the timer locks every button but
 * STOP. Each completion handler restores communication state and then nulls its worker field, and
 * the next tick sees both fields null, re-enables the main display and hides the form. MenuFlg is
 * set at each start and read at completion to choose how online status and the port end up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using IXNOREX.Properties;

namespace IXNOREX
{
	public partial class formSubDisp_TRS: Form 
	{

		TaskMgr _task;

		void InitLang_formSubDisp_TRS()//20200803
		{
			this.Text = Resources.Main_033_onlineoffline;
			btnEND.Text = Resources.SubDisp_TRS_001_btnEND;
			btnReci.Text = Resources.SubDisp_TRS_002_btnReci;// 受信(SequencerToTErminal)
			btnSend.Text = Resources.SubDisp_TRS_003_btnSend;
			btnSTOP.Text = Resources.SubDisp_TRS_004_btnSTOP;
			btnConnect.Text = Resources.SubDisp_TRS_006_btnConnect;
		}

		private ThreadWrite _writeThread = null;
		private ThreadRead _readThread = null;
		internal List<short>  _RunnEqNoArr = new List<short>();
		/// <summary>
		/// Copied from OCK.ConnectNo at each start; used to cancel reads after a failed write and
		/// to clear that number's communication error before an upload.
		/// </summary>
		private int			  _nTargetEqNo = 0;
		/// <summary>
		/// Only written through EndFlag; while false, closing the form is turned into a hide.
		/// </summary>
		private bool _bEndFlag = false;
		private bool MenuFlg = false;

		public formSubDisp_TRS(TaskMgr task)
		{
			InitializeComponent();
			InitLang_formSubDisp_TRS();

			_task = task;
		}

		private void formSubDisp_TRS_Load(object sender, EventArgs e)
		{
		}

		private void formSubDisp_TRS_FormClosing(object sender, FormClosingEventArgs e)
		{
			// With EndFlag unset the close is cancelled so the same instance can be shown again;
			// the port is closed only when not offline, whereas btnEND closes it in any status.
			if (_bEndFlag) return;
			e.Cancel = true;
            if ((_task.OnlineStat!=OnlineStatus._Offline) && (_task.QDMCom != null) && (_task.ComPortOpen))
            {
                _task.QDMCom.PortClose();
                _task.ComPortOpen = false;
            }
			this.Hide();
		}

		private void btnEND_Click(object sender, EventArgs e)
		{
			if ((_task.QDMCom != null) && (_task.ComPortOpen))
			{
				_task.QDMCom.PortClose();
				_task.ComPortOpen = false;
			}
			this.Hide();
		}

		public bool EndFlag
		{
			set { _bEndFlag = value; }
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			download(false);
		}

		/// <summary>
		/// OptionAllChk returning 0 (no numbers set) or 1 (duplicate numbers) shows a message,
		/// re-enables and raises formMain and stops; any other value proceeds to the write.
		/// </summary>
		public void download(bool _menuFlg)
		{
			//全計器No設定確認
            short _AllNoSetingChk = _task.Sendcomm.OptionAllChk();

            switch (_AllNoSetingChk)
            {
                case 0:
                    MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButtons.OK);//全計器No未設定
                    _task.MainDispEnable = true;//20190620
                    this.Hide();
                    Application.OpenForms["formMain"].BringToFront(); //20180213
                    return;
                case 1:
                    MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButtons.OK);//計器No重複
                    _task.MainDispEnable = true;//20190620
                    this.Hide();
                    Application.OpenForms["formMain"].BringToFront(); //20180213
                    return;
                default:
                    break;
            }

			_task.DownloadComunicationError = false;//通信エラーフラグをクリア
			_nTargetEqNo = _task.OCK.ConnectNo;

			// The old worker is unhooked before aborting, so its completion handler cannot run
			// later and null the new _writeThread.
			if (_writeThread != null)
			{
				_writeThread.OnComplete -= new EventHandler(_writeThread_OnComplete);
				_writeThread.WriteAbort();
				_writeThread = null;
			}

			_writeThread = new ThreadWrite(_task);
			_writeThread.SIFWriteFlg = false;
			_writeThread.LoadingDisp = true;
			_writeThread.SetParameter(_task.RunItemArr, _task.GetItemList(EListType._WRITEALL, 0));//20180906

			_task.ComErrorLst.KmkIndex = null;
			_task.ComErrorLst.CHIndex = null;
			_task.ComErrorLst.neqNoIndex = null;
			_task.ComErrorLst.ErrorIndex = null;
			_task.ComErrorLst.MemoStrIndex = null;//20200720
			_task.ComErrorNo = 0;

			// 通信エラーリスト数セット
			_task.ComErrorLst.KmkIndex = new ushort[360];
			_task.ComErrorLst.CHIndex = new ushort[360];
			_task.ComErrorLst.neqNoIndex = new ushort[360];
			_task.ComErrorLst.ErrorIndex = new Ecst[360];
			//20200720
			_task.ComErrorLst.MemoStrIndex = new ushort[360];

			//20190830 Start オンラインの取り込み先は今オフラインならオフライン
			// DataRD is filled from the source named by RDFStat before sending. A state that is
			// not listed leaves DataRD as it is.
			switch (_task.RDFStat)
			{
				case ERDFs._CopyData:
					//初期値を計器コピーデータで埋めてから送信
					_task.DictionaryCopy(_task.DataCopy, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
					break;
				case ERDFs._ReadFile:
					//初期値を取込データで埋めてから送信
					_task.DictionaryCopy(_task.DataRead, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
					break;
				case ERDFs._ScreenSettingValue:
					_task.DictionaryCopy(_task.DataScreenSetting, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
					break;
				case ERDFs._NoneFile: //あり得ない
					_task.DictionaryCopy(_task.DataDefaut, _task.DataRD, _task.GetItemList(EListType._AllRD, 0));
					break;
			}
			//20190830 End オンラインの取り込み先は今オフラインならオフライン
			
			//測定中フラグ転送
			foreach (short i in _task.RunItemArr.ToList())
			{
				//20190624 オフライン、オンライン共計器のフラグセット
					_task.CommunnicationFlag[i].IntData = _task.DataRD[Common.GetDicKey(138, 0, i)];
					_task.OptionFlag[i].IntData = _task.DataRD[Common.GetDicKey(137, 0, i)];
			}

			if (_menuFlg)
			{
				MenuFlg = true;
			}
			else
			{
				MenuFlg = false;
			}
			//通信処理スレッド開始
			_writeThread.OnComplete += new EventHandler(_writeThread_OnComplete);
			_writeThread.WriteStart();

			//タイマ起動
			_task.MainDispEnable = false;
			// The timer keeps the buttons locked until the completion handler sets _writeThread to
			// null.
			tmRefresh.Start();
		}

		/// <summary>
		/// After a failed or aborted write it either resumes regular reading (offline) or clears
		/// the state flags; after a good write it reads back the _RDWhenDownload items for the
		/// running numbers.
		/// </summary>
		private void _writeThread_OnComplete(object sender, EventArgs e)
		{
			//中断or通信エラー発生時
			if ((_writeThread.Abort) || (_task.DownloadComunicationError))
			{
				_task.DownloadComunicationError = false;

				//オフラインならば、オフラインの通信周期処理を再開する。
				if (_task.OnlineStat == OnlineStatus._Offline)
				{
					//低速用 20180917
					_task.ReadCancel(_nTargetEqNo, EListType._OnlineRD);
					_task.ThreadRegularReadingStart();
				}
				else
				{
					// Clears Mon1_StateFlag entries 0 through 15; the upload handler clears only 0
					// through 3.
					for (int i = 1; i <= 16; i++)
					{
						_task.Mon1_StateFlag[i - 1].IntData = 0;
					}
				}
			}
			else
			{
				//読み込み完了ごとにウエイトを入れる
				for (int i = 0; i < 5; i++)
				{
					// Five 100 ms pauses give about half a second in which queued UI messages,
					// including timer ticks, are still processed; _writeThread is still set, so
					// the buttons stay locked.
					Application.DoEvents();
					System.Threading.Thread.Sleep(100);
				}

				//読み込みスレッド開始
				_task.ThreadReadStart(_task.RunItemArr, _task.GetItemList(EListType._RDWhenDownload, 0), true, false);//20180906				

				//メニューからの送信でない場合は「取り込み直後のオフライン」に
				if (!MenuFlg)
				{
					_task.OnlineStat = OnlineStatus._OfflineToOnlineDuring;
					_task.ReadStat = true;
					_task.RDFStat = ERDFs._QDMFile;
				}

			}

			// These requests are raised on both the success and the failure path.
			_task.SubDispUpdateReq = true;
			_task.ReReadQDM1_2or4CH_Flg = true;//20200522
			_task.ReReadQDM1_SpecOrStandard_Flg = true;//20200523
			_task.DispUpdateReq_CH2or4_TorD = true;
			_writeThread.OnComplete -= new EventHandler(_writeThread_OnComplete);
			// This null is what the next tmRefresh tick waits for before hiding the form.
			_writeThread = null;
		}

		private void btnReci_Click(object sender, EventArgs e)
		{
			upload(true,false);
		}  

		/// <summary>
		/// Completion for uploads started with all true (btnReci); on success it also sets ReadStat
		/// and RDFStat when MenuFlg is false.
		/// </summary>
		public void _readThread_OnComplete(object sender, EventArgs e)
		{
			//中断or通信エラー発生時
			if ((_readThread.Abort) || (_task.UploadComunicationError))
			{
				_task.UploadComunicationError = false;

				//オフラインならば、オフラインの通信周期処理を再開する。
				if (_task.OnlineStat == OnlineStatus._Offline)
				{
					_task.ThreadRegularReadingStart();
				}
				else
				{
					for (int i = 0; i < 4; i++)
					{
						_task.Mon1_StateFlag[i].IntData = 0;
					}
				}

			}
			else
			{

				//読み込み完了ごとにウエイトを入れる
				for (int i = 0; i < 5; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(100);
				}



				//メニューからの送信でない場合は「取り込み直後のオフライン」に
				if (!MenuFlg)
				{
					_task.OnlineStat = OnlineStatus._OfflineToOnlineDuring;
					_task.ReadStat = true;
					_task.RDFStat = ERDFs._QDMFile;
				}
				else if ((_task.QDMCom != null) && (_task.ComPortOpen))
				{
					// For a menu-started upload with the port open: online closes the port and
					// sets RDFStat to QDM file, offline restarts regular reading.
					if (_task.OnlineStat != OnlineStatus._Offline)
					{
						_task.QDMCom.PortClose();
						_task.ComPortOpen = false;
						_task.RDFStat = ERDFs._QDMFile;
					}
					else
					{
						_task.ThreadRegularReadingStart();
					}
                }
			}

			_task.SubDispUpdateReq = true;
			_task.DispUpdateReq_CH2or4_TorD = true;
			_readThread.OnComplete -= new EventHandler(_readThread_OnComplete);
			_readThread = null;
		}

		private void btnSTOP_Click(object sender, EventArgs e)
		{
			// A running write takes priority over a read; the handler is detached before the
			// abort, so none of its completion steps run, and nulling the field here lets the
			// timer finish on its next tick.
			if (_writeThread != null)
			{
				_writeThread.OnComplete -= new EventHandler(_writeThread_OnComplete);
				_writeThread.WriteAbort();
				_writeThread = null;
			}
			else if (_readThread != null)
			{
				_readThread.OnComplete -= new EventHandler(_readThread_OnComplete);
				_readThread.ReadAbort();
				_task.SubDispUpdateReq = true;
				_task.DispUpdateReq_CH2or4_TorD = true;
				_readThread = null;

			}
		}

		/// <summary>
		/// Runs every tick while the form is waiting; no worker means the operation has ended, so
		/// the timer stops itself and hands focus back to formMain.
		/// </summary>
		private void tmRefresh_Tick(object sender, EventArgs e)
		{
			bool IsClosedDialog = false;
			bool _enable = true;

			if (_writeThread != null)
			{
				//全ボタンのEnableをFalseにする。
				_enable = false;
			}
			else if (_readThread != null)
			{
				//全ボタンのEnableをFalseにする。
				_enable = false;
			}
			else
			{
				_task.MainDispEnable = true;
				IsClosedDialog = true;
			}
			//通信中は一切操作不可にする
			btnSend.Enabled = _enable;
			btnReci.Enabled = _enable;
			btnConnect.Enabled = _enable;
			btnEND.Enabled = _enable;
			//中断ボタンのみ反転して、押すと中断できる処理に
			btnSTOP.Enabled = !_enable;

			if (IsClosedDialog)
			{
				tmRefresh.Stop();
				this.Hide();
				Application.OpenForms["formMain"].BringToFront(); //20180213
			}
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			upload(false, false);
		}

		/// <summary>
		/// Both values of all read the _AllRD item list; all only picks the completion handler,
		/// _readThread_OnComplete for true and _intreadThread_OnComplete for false.
		/// </summary>
		public void upload(bool all,bool _menuFlg)
		{
			_task.UploadComunicationError = false;//通信エラーフラグをクリア

			_nTargetEqNo = _task.OCK.ConnectNo;

			//対象計器No
			_RunnEqNoArr = _task.RunItemArr;

			// As in download, the old reader is unhooked before its abort so a late completion
			// cannot null the new _readThread.
			if (_readThread != null)
			{
				_readThread.OnComplete -= new EventHandler(_readThread_OnComplete);
				_readThread.ReadAbort();
				_readThread = null;
			}

			_readThread = new ThreadRead(_task);
			_readThread.SIFReadFlg = false;
			_readThread.LoadingDisp = true;
			//読込スレッドに値を設定
			//全取込の場合
			if (all)
			{
				_readThread.SetParameter(_RunnEqNoArr, _task.GetItemList(EListType._AllRD, 0), false);
			}
			//一般取込の場合
			else
			{
				//FormがそもそもAllRdを撮るタイプのようなのでAllRDを入れた。
				_readThread.SetParameter(_RunnEqNoArr, _task.GetItemList(EListType._AllRD, 0), false);
			}

			if (_menuFlg)
			{
				MenuFlg = true;
			}
			else
			{
				MenuFlg = false;
			}

			//通信処理スレッド開始
			if (all)
			{
				_readThread.OnComplete += new EventHandler(_readThread_OnComplete);
			}
			else
			{
				_readThread.OnComplete += new EventHandler(_intreadThread_OnComplete);
			}

			// Errors are cleared before ReadStart so numbers that failed in an earlier run are
			// read again.
			foreach (short i in _RunnEqNoArr.ToList())
			{
				_task.ComunicationError[i] = false;
			}

			//対象計器が通信エラーになっている可能性があるので、クリアする(20150701)
			//ReadMenuは対象計器しか読んでないので、ここでクリアしないと対象計器は通信エラーにいつまでもなったままになります。
			_task.ComunicationError[_nTargetEqNo] = false;
			//取り込み開始
			_readThread.ReadStart();

			//タイマ起動
			_task.MainDispEnable = false;
			tmRefresh.Start();
		}

		/// <summary>
		/// Completion for uploads started with all false (btnConnect); on failure it forces status
		/// to offline without restarting regular reading.
		/// </summary>
		public void _intreadThread_OnComplete(object sender, EventArgs e)
		{
			//中断or通信エラー発生時
			if ((_readThread.Abort) || (_task.UploadComunicationError))
			{
				_task.UploadComunicationError = false;
				_task.OnlineStat = OnlineStatus._Offline;

			}
			else
			{
				//読み込み完了ごとにウエイトを入れる
				for (int i = 0; i < 5; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(100);
				}
				//メニューからの送信でない場合は「取り込み直後のオフライン」に
				if (!MenuFlg)
				{
					// Unlike _readThread_OnComplete, ReadStat and RDFStat are left unchanged here.
					_task.OnlineStat = OnlineStatus._OfflineToOnlineDuring;
				}
				else if ((_task.QDMCom != null) && (_task.ComPortOpen))
				{
					// The port is closed whatever the online status, when the upload came from the
					// menu.
					_task.QDMCom.PortClose();
					_task.ComPortOpen = false;
				}
			}

			_readThread.OnComplete -= new EventHandler(_intreadThread_OnComplete);
			_readThread = null;

		}
    }
}
