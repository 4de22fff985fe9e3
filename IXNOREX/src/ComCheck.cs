/*
 * Carries out request and reply exchanges with connected devices over the serial link objects held
 * by a TaskMgr. ReadDT and WriteDT pick command codes from _task.OCK.Protocol and funnel into
 * SendDT, which reopens the port when _task.ComPortOpen is false, clears the buffers and returns
 * the raw reply, or an empty string on failure. Higher-level checks build an address and item
 * code, send through _task.Sendcomm, classify the reply with _task.ComErrMk, then copy each
 * returned word into _task.DataRD under keys from Common.GetDicKey and raise shared error flags.
 * Several checks clear ComPortOpen first so their request goes out on a freshly reopened port.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using IXNOREX.Properties;

namespace IXNOREX
{
	public class ComCheck
	{
		private TaskMgr _task;

		private readonly object _lock;

		public ComCheck(TaskMgr task)
		{
			_task = task;
			_lock = new object();
		}

		/// <summary>
		/// Reacts to the number in the VB Err object and returns true when it counts as a link
		/// failure. Numbers 8018, 8021 and 5 beep and, only while the port is flagged open, flag it
		/// closed, request rereads when offline and show the error box, so a run of failures shows
		/// one box. Number 0 with the port flagged open closes and reopens it to test the link; any
		/// other number returns false without action.
		/// </summary>
		public bool CommErrorShow()
		{
			bool result = false;
			if (Microsoft.VisualBasic.Information.Err().Number == 8018 || Microsoft.VisualBasic.Information.Err().Number == 8021 || Microsoft.VisualBasic.Information.Err().Number == 5)
			{
				System.Media.SystemSounds.Beep.Play();
				if (_task.ComPortOpen)
				{
					_task.ComPortOpen = false;
					if (_task.OnlineStat == OnlineStatus._Offline)
					{
						_task.ReReadQDM1_2or4CH_Flg = true;
					}
					if (_task.OnlineStat == OnlineStatus._Offline)
					{
						_task.ReReadQDM1_SpecOrStandard_Flg = true;
					}
					string message = string.Format("{0}\n{1}", Resources.msg005, Resources.msg007);
					string caption = Resources.msg000;
					System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
				result = true;
			}
			else if (Microsoft.VisualBasic.Information.Err().Number == 0)
			{
				if (_task.ComPortOpen)
				{
					try
					{
						if (_task.QDMCom != null)
						{
							_task.QDMCom.PortClose();
							_task.ComPortOpen = false;
						}
						// If QDMCom is null this call throws and the catch below reports the same
						// failure as a refused open; in this branch the box appears only when
						// offline.
						if (!_task.QDMCom.PortOpen())
						{
							_task.ComPortOpen = false;
							if (_task.OnlineStat == OnlineStatus._Offline)
							{
								_task.ReReadQDM1_2or4CH_Flg = true;
								_task.ReReadQDM1_SpecOrStandard_Flg = true;
								string message = string.Format("{0}\n{1}", Resources.msg005, Resources.msg007);
								string caption = Resources.msg000;
								System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
							}
							result = true;
						}
						else
						{
							_task.ComPortOpen = true;
						}
					}
					catch
					{
						_task.ComPortOpen = false;
						if (_task.OnlineStat == OnlineStatus._Offline)
						{
							_task.ReReadQDM1_2or4CH_Flg = true;
						}
						if (_task.OnlineStat == OnlineStatus._Offline)
						{
							_task.ReReadQDM1_SpecOrStandard_Flg = true;
						}
						string message = string.Format("{0}\n{1}", Resources.msg005, Resources.msg007);
						string caption = Resources.msg000;
						System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						result = true;
					}
				}
				else if (_task.QDMCom != null)
				{
					// With the port already flagged closed it is only closed here; SendDT reopens
					// it on the next request.
					_task.QDMCom.PortClose();
				}
			}
			return result;
		}

		/// <summary>
		/// Single read using the protocol's default word count; the checks below reach this
		/// overload by passing a number as the third argument, which becomes the retry count.
		/// </summary>
		public string ReadDT(string szAddr, string szItem, short sRetry = 2)
		{
			return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.ReadCode, szItem, string.Empty, sRetry, _task.OCK.Protocol.Datanum);
		}

		/// <summary>
		/// Block read: szItem carries the command code and szDataNo the word count, which
		/// OneItemRead passes as four hex digits.
		/// </summary>
		public string ReadDT(string szAddr, string szItem, string szDataNo, short sRetry = 2)
		{
			return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.BlkReadCode, szItem, string.Empty, sRetry, szDataNo);
		}

		public string WriteDT(string szAddr, string szItem, string szData, short sRetry = 2)
		{
			return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.WriteCode, szItem, szData, sRetry, _task.OCK.Protocol.Datanum);
		}

		/// <summary>
		/// Block write used by OneItemWrite, retrying three times by default; szByteNo carries the
		/// byte count of szData.
		/// </summary>
		public string WriteDT(string szAddr, string szItem, string szData, string szDataNo, string szByteNo, short sRetry = 3)
		{
			return SendDT(szAddr, _task.OCK.Protocol.SubCode, _task.OCK.Protocol.BlkWriteCode, szItem, szData, sRetry, szDataNo, szByteNo);
		}

		/// <summary>
		/// The lock lets only one exchange use the link at a time, and DataUpdateSendDT takes the
		/// same lock; returning inside it still releases it. Callers hand the empty string returned
		/// on any failure to ComErrMk.
		/// </summary>
		public string SendDT(string szAddr, string szSub, string szCmd, string szItem, string szData = "", short sRtry = 1, string szDtnum = "", string szBnum = "")
		{
			string result;
			lock (_lock)
			{
				string reply = string.Empty;
				if (!_task.Live)
				{
					result = reply;
				}
				else
				{
					// A closed flag forces a close and reopen before sending; if reopening fails
					// the request is dropped and the flag stays false.
					if (!_task.ComPortOpen)
					{
						_task.QDMCom.PortClose();
						if (_task.QDMCom.PortOpen())
						{
							_task.ComPortOpen = true;
						}
						else
						{
							_task.ComPortOpen = false;
							return string.Empty;
						}
					}
					_task.QDMCom.RecvBufClear();
					_task.QDMCom.SendBufClear();
					_task.QDMCom.EventsCheck = false;
					try
					{
						reply = _task.QDMCom.RWcomm(szAddr, szSub, szCmd, szItem, szData, sRtry, szDtnum, szBnum);
					}
					catch (Exception)
					{
						CommErrorShow();
						return string.Empty;
					}
					result = reply;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads szDataNo consecutive words starting at item code sznCom and stores word k under
		/// item sznCom + k; for example item 137 with one word fills the key for 137 only. Each hex
		/// word is cast to short, so "FFFF" is stored as -1. Errors at or above _NonCmd mark the
		/// device as failed for both communication and option reading.
		/// </summary>
		public Ecst OneItemRead(int nEqNo, ushort sznCom, int szhundredsDigit, int szDataNo, bool CH24Flg)
		{
			string eqAddr = _task.GetEqAddr(nEqNo);
			eqAddr = eqAddr.ToUpper();
			string reply = string.Empty;
			string sendCommand = _task.Com_Kmk[sznCom];
			sendCommand = sendCommand.ToUpper();
			// The count goes out as four lowercase hex digits, so 12 becomes "000c".
			string item = string.Format("{0:x4}", szDataNo);
			try
			{
				reply = _task.Sendcomm.ReadDT(eqAddr, sendCommand, item, 1);
			}
			catch (Exception)
			{
				CommErrorShow();
			}
			Ecst ecst = _task.ComErrMk(nEqNo, reply);
			if (ecst == Ecst._OK)
			{
				for (ushort index = 0; index < szDataNo; index++)
				{
					short value = (short)API.ConvHexToInt(_task.QDMCom.GetNData(null, index + 1));
					ushort sznKmk = (ushort)(sznCom + index);
					string dicKey = Common.GetDicKey(sznKmk, szhundredsDigit, nEqNo);
					_task.DataRD[dicKey] = value;
				}
			}
			else if (ecst >= Ecst._NonCmd)
			{
				_task.ComunicationError[nEqNo] = true;
				_task.ReadOptionError[nEqNo] = true;
				_task.ReadError = true;
			}
			return ecst;
		}

		/// <summary>
		/// Writes szDataNo words from szData as one block, then, when bReadChk is set and the write
		/// succeeded, reads the same block back into DataRD. If the item belongs to a list other
		/// than a single item, a threaded reload of that whole list for this device follows.
		/// </summary>
		public Ecst OneItemWrite(int nEqNo, ushort sznCom, ushort szhundredsDigit, ushort szCHNo, int szDataNo, string szData, bool bReadChk = true)
		{
			string eqAddr = _task.GetEqAddr(nEqNo);
			eqAddr = eqAddr.ToUpper();
			string reply = string.Empty;
			string sendCommand = _task.Com_Kmk[sznCom];
			sendCommand = sendCommand.ToUpper();
			string item = string.Format("{0:x4}", szDataNo);
			item = item.ToUpper();
			// Two bytes per word in hex: 3 words give "06", and 128 words give three digits,
			// "100".
			string byteNo = string.Format("{0:x2}", 2 * szDataNo);
			byteNo = byteNo.ToUpper();
			try
			{
				szData = szData.ToUpper();
				reply = _task.Sendcomm.WriteDT(eqAddr, sendCommand, szData, item, byteNo);
			}
			catch (Exception)
			{
				CommErrorShow();
			}
			finally
			{
				// Restores the configured timeout on every path, including after an exception.
				_task.QDMCom.TimeOut = _task.OCK.Com.TimeOut;
			}
			Ecst ecst = _task.ComErrMk(nEqNo, reply);
			if (ecst == Ecst._OK && bReadChk)
			{
				try
				{
					// The readback retries twice and its errors only set ReadError; the write
					// result alone decides the return value and the write flags below.
					reply = _task.Sendcomm.ReadDT(eqAddr, sendCommand, item, 2);
				}
				catch (Exception)
				{
					CommErrorShow();
				}
				Ecst ecst2 = _task.ComErrMk(nEqNo, reply);
				if (ecst2 == Ecst._OK)
				{
					for (ushort index = 0; index < szDataNo; index++)
					{
						short value = (short)API.ConvHexToInt(_task.QDMCom.GetNData(null, index + 1));
						ushort sznKmk = (ushort)(sznCom + index);
						string dicKey = Common.GetDicKey(sznKmk, szhundredsDigit, nEqNo);
						_task.DataRD[dicKey] = value;
					}
					if (_task.GetEListType(sznCom) != EListType._OneKmk)
					{
						_task.ThreadReadStart(new List<short> { (short)nEqNo }, _task.GetItemList(_task.GetEListType(sznCom), 0), bReadDisp: true, ReloadAfterWriteFlg: true);
					}
				}
				else if (ecst2 >= Ecst._NonCmd)
				{
					_task.ReadError = true;
				}
			}
			// Protocol refusals from _NonCmd through _KeyStat count as download and write errors;
			// _NonRespon and worse also marks the device as having a link error.
			if (ecst >= Ecst._NonCmd && ecst <= Ecst._KeyStat)
			{
				_task.Download_WriteError = true;
				_task.WriteError = true;
			}
			else if (ecst >= Ecst._NonRespon)
			{
				_task.ComunicationError[nEqNo] = true;
				_task.WriteError = true;
			}
			return ecst;
		}

		/// <summary>
		/// Checks options on the first DisplayNumber entries of Connectdevice, which hold 0-based
		/// device numbers. A result of 0 or 1 from any device ends the scan with that value,
		/// leaving RunItemArr with only the devices already passed; 2 marks the device connected
		/// and queues it; other values skip it. Returns 2 when every device passed or was skipped.
		/// </summary>
		internal short OptionAllChk()
		{
			checked
			{
				_task.RunItemArr.Clear();
				int last = _task.OCK.DisplayNumber - 1;
				for (int i = 0; i <= last; i++)
				{
					int nEqNo = _task.OCK.Connectdevice[i] + 1;
					switch (_task.Sendcomm.OptionChk(nEqNo))
					{
					default:
						continue;
					case 1:
						return 1;
					case 0:
						return 0;
					case 2:
						break;
					}
					_task.OCK.Connectstatusdevice[nEqNo - 1] = true;
					_task.RunItemArr.Add((short)nEqNo);
				}
				return 2;
			}
		}

		/// <summary>
		/// Reads option items 137, 138 and 139 into DataRD, then compares them with the same items
		/// in the store chosen by RDFStat: 2 when all three match, 1 when any differs, 0 when a
		/// read failed. Under _QDMFile the reference is DataRD itself, so the result is 2; with any
		/// other RDFStat the reference values stay 0. A missing key shows the exception message and
		/// returns 0.
		/// </summary>
		internal short OptionChk(int nEqNo = 999)
		{
			short result = 0;
			short option138 = 0;
			short option139 = 0;
			short option137 = 0;
			try
			{
				_task.ReadOptionError[nEqNo] = false;
				_task.Sendcomm.OneItemRead(nEqNo, 137, 0, 1, CH24Flg: false);
				_task.Sendcomm.OneItemRead(nEqNo, 138, 0, 1, CH24Flg: false);
				_task.Sendcomm.OneItemRead(nEqNo, 139, 0, 1, CH24Flg: false);
				if (!_task.ReadOptionError[nEqNo])
				{
					if (_task.RDFStat == ERDFs._CopyData)
					{
						option138 = _task.DataCopy[Common.GetDicKey(138, 0, nEqNo)];
						option139 = _task.DataCopy[Common.GetDicKey(139, 0, nEqNo)];
						option137 = _task.DataCopy[Common.GetDicKey(137, 0, nEqNo)];
					}
					if (_task.RDFStat == ERDFs._ReadFile)
					{
						option138 = _task.DataRead[Common.GetDicKey(138, 0, nEqNo)];
						option139 = _task.DataRead[Common.GetDicKey(139, 0, nEqNo)];
						option137 = _task.DataRead[Common.GetDicKey(137, 0, nEqNo)];
					}
					if (_task.RDFStat == ERDFs._NoneFile)
					{
						option138 = _task.DataDefaut[Common.GetDicKey(138, 0, nEqNo)];
						option139 = _task.DataDefaut[Common.GetDicKey(139, 0, nEqNo)];
						option137 = _task.DataDefaut[Common.GetDicKey(137, 0, nEqNo)];
					}
					if (_task.RDFStat == ERDFs._QDMFile)
					{
						option138 = _task.DataRD[Common.GetDicKey(138, 0, nEqNo)];
						option139 = _task.DataRD[Common.GetDicKey(139, 0, nEqNo)];
						option137 = _task.DataRD[Common.GetDicKey(137, 0, nEqNo)];
					}
					if (_task.RDFStat == ERDFs._ScreenSettingValue)
					{
						option138 = _task.DataScreenSetting[Common.GetDicKey(138, 0, nEqNo)];
						option139 = _task.DataScreenSetting[Common.GetDicKey(139, 0, nEqNo)];
						option137 = _task.DataScreenSetting[Common.GetDicKey(137, 0, nEqNo)];
					}
					if (option137 == _task.DataRD[Common.GetDicKey(137, 0, nEqNo)] && option138 == _task.DataRD[Common.GetDicKey(138, 0, nEqNo)] && option139 == _task.DataRD[Common.GetDicKey(139, 0, nEqNo)])
					{
						result = 2;
					}
					else
					{
						result = 1;
					}
				}
				else
				{
					result = 0;
					// ReadOptionError is reset here as well as at the start; ReadError and
					// ComunicationError set by OneItemRead stay raised.
					_task.ReadOptionError[nEqNo] = false;
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				System.Windows.Forms.MessageBox.Show(message, MethodBase.GetCurrentMethod().Name);
			}
			return result;
		}

		/// <summary>
		/// Same scan as OptionAllChk, but each device is tested with ConnectChk.
		/// </summary>
		internal short ConnectAllChk()
		{
			checked
			{
				_task.RunItemArr.Clear();
				int last = _task.OCK.DisplayNumber - 1;
				for (int i = 0; i <= last; i++)
				{
					int nEqNo = _task.OCK.Connectdevice[i] + 1;
					switch (_task.Sendcomm.ConnectChk(nEqNo))
					{
					default:
						continue;
					case 1:
						return 1;
					case 0:
						return 0;
					case 2:
						break;
					}
					_task.OCK.Connectstatusdevice[nEqNo - 1] = true;
					_task.RunItemArr.Add((short)nEqNo);
				}
				return 2;
			}
		}

		/// <summary>
		/// Reads item 0 on a freshly reopened port, since ComPortOpen is cleared first, and
		/// compares the word with Com_Skc[0]. A match gives 2 and marks the data present and
		/// connected; a mismatch gives 1 and leaves those flags; a failed exchange gives 0, marking
		/// the data empty and DataConnect false.
		/// </summary>
		internal short ConnectChk(int nEqNo = 999)
		{
			short result = 0;
			try
			{
				ushort nCom = 0;
				_task.ComPortOpen = false;
				string eqAddr = _task.GetEqAddr(nEqNo);
				eqAddr = eqAddr.ToUpper();
				string sendCommand = _task.Com_Kmk[nCom];
				string dicKey = Common.GetDicKey(nCom, 0, nEqNo);
				string reply;
				try
				{
					reply = _task.Sendcomm.ReadDT(eqAddr, sendCommand, 3);
				}
				catch (Exception)
				{
					CommErrorShow();
					return result;
				}
				Ecst ecst = _task.ComErrMk(nEqNo, reply);
				if (ecst == Ecst._OK)
				{
					_task.DataRD[dicKey] = (short)API.ConvHexToInt(_task.QDMCom.GetNData(null, 1));
					if (_task.DataRD[dicKey] == _task.Com_Skc[nCom])
					{
						result = 2;
						_task.DataEmpty[dicKey] = false;
						_task.DataConnect = true;
					}
					else
					{
						result = 1;
					}
				}
				else
				{
					_task.DataEmpty[dicKey] = true;
					_task.DataConnect = false;
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				System.Windows.Forms.MessageBox.Show(message, MethodBase.GetCurrentMethod().Name);
			}
			return result;
		}

		/// <summary>
		/// Reads item 2 from the device at OCK.ConnectNo, while nEqNo only feeds ComErrMk, and
		/// returns whether bit B2 of the reply is set. A failed exchange or any exception returns
		/// true.
		/// </summary>
		internal bool QDM1_4CHor2CHCheck(int nEqNo = 1)
		{
			bool result = true;
			try
			{
				ushort nCom = 2;
				_task.ComPortOpen = false;
				string eqAddr = _task.GetEqAddr(_task.OCK.ConnectNo);
				eqAddr = eqAddr.ToUpper();
				string sendCommand = _task.Com_Kmk[nCom];
				string dicKey = Common.GetDicKey(nCom, 0, 1);
				string reply;
				try
				{
					reply = _task.Sendcomm.ReadDT(eqAddr, sendCommand, 3);
				}
				catch (Exception)
				{
					CommErrorShow();
					return result;
				}
				Ecst ecst = _task.ComErrMk(nEqNo, reply);
				if (ecst == Ecst._OK)
				{
					string dicKey2 = Common.GetDicKey(2, 0, 1);
					short value = (short)API.ConvHexToInt(_task.QDMCom.GetNData(null, 1));
					// The whole reply word stays in CheckOption_InforFlag after this call.
					_task.CheckOption_InforFlag.IntData = value;
					if (_task.CheckOption_InforFlag.BitONCheck(BIT.B2))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				System.Windows.Forms.MessageBox.Show(message, MethodBase.GetCurrentMethod().Name);
			}
			return result;
		}

		/// <summary>
		/// Sends the literal item code "0000" to device neqNo and keeps the returned word in
		/// ReadPRSNo: 2 when it equals QDMPRSNo or QDMPRSNoBootDuring, 1 otherwise, 0 when the
		/// exchange fails. The reply is classified against OCK.ConnectNo rather than neqNo.
		/// </summary>
		internal short ConnectChk_DataUpdate(int step, int neqNo)
		{
			short result = 0;
			int connectNo = _task.OCK.ConnectNo;
			try
			{
				_task.ComPortOpen = false;
				string sendCommand = "0000";
				string eqAddr = _task.GetEqAddr(neqNo);
				eqAddr = eqAddr.ToUpper();
				string reply;
				try
				{
					reply = _task.Sendcomm.ReadDT(eqAddr, sendCommand, 3);
				}
				catch (Exception)
				{
					CommErrorShow();
					return result;
				}
				Ecst ecst = _task.ComErrMk(connectNo, reply);
				if (ecst == Ecst._OK)
				{
					_task.ReadPRSNo = (short)API.ConvHexToInt(_task.QDMCom.GetNData(null, 1));
					if (_task.ReadPRSNo == _task.QDMPRSNo || _task.ReadPRSNo == _task.QDMPRSNoBootDuring)
					{
						result = 2;
					}
					else
					{
						result = 1;
					}
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				System.Windows.Forms.MessageBox.Show(message, MethodBase.GetCurrentMethod().Name);
			}
			return result;
		}

		/// <summary>
		/// Counterpart of SendDT for DataUpdateCom, with its own open flag and a fixed timeout of
		/// 3000. Sharing the lock means an update exchange never overlaps a normal one from this
		/// instance. A failure shows no dialog; it only clears ComUpdate_ComPortOpen so the next
		/// call closes and reopens the port.
		/// </summary>
		public string DataUpdateSendDT(string Header, string ByteNo, string szAddr, string szData = "", string szOther = "", string szSum = "", short sRtry = 1, string szDtnum = "", string szBnum = "")
		{
			string result;
			lock (_lock)
			{
				string reply = string.Empty;
				if (!_task.Live)
				{
					result = reply;
				}
				else
				{
					if (!_task.ComUpdate_ComPortOpen)
					{
						_task.DataUpdateCom.PortClose();
						if (_task.DataUpdateCom.PortOpen())
						{
							_task.ComUpdate_ComPortOpen = true;
						}
						else
						{
							_task.ComUpdate_ComPortOpen = false;
							return string.Empty;
						}
					}
					_task.DataUpdateCom.RecvBufClear();
					_task.DataUpdateCom.SendBufClear();
					_task.DataUpdateCom.TimeOut = 3000;
					try
					{
						reply = _task.DataUpdateCom.RWComm(Header, ByteNo, szAddr, szData, szOther, szSum, sRtry);
					}
					catch (Exception)
					{
						_task.ComUpdate_ComPortOpen = false;
						return string.Empty;
					}
					result = reply;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads item 142, stores it under device 1's key whatever nEqNo is, and renders it as four
		/// hex digits: 0x123 gives "123", padded to "0123". ConvShortToHex leaves letters
		/// lowercase, so 0xABC gives "0abc". Returns 2 on success and 0 otherwise.
		/// </summary>
		internal short QDM1VersionChk(int nEqNo = 1)
		{
			short result = 0;
			try
			{
				ushort nCom = 142;
				string sendCommand = _task.Com_Kmk[nCom];
				_task.ComPortOpen = false;
				string eqAddr = _task.GetEqAddr(nEqNo);
				eqAddr = eqAddr.ToUpper();
				string dicKey = Common.GetDicKey(nCom, 0, 1);
				string reply;
				try
				{
					reply = _task.Sendcomm.ReadDT(eqAddr, sendCommand, 1);
				}
				catch (Exception)
				{
					CommErrorShow();
					return result;
				}
				Ecst ecst = _task.ComErrMk(nEqNo, reply);
				if (ecst == Ecst._OK)
				{
					_task.DataRD[dicKey] = (short)API.ConvHexToInt(_task.QDMCom.GetNData(null, 1));
					_task.RD_VER_number_text = API.Right("0000" + API.ConvShortToHex(_task.DataRD[dicKey]), 4);
					result = 2;
					_task.DataEmpty[dicKey] = false;
				}
				else
				{
					_task.DataEmpty[dicKey] = true;
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				System.Windows.Forms.MessageBox.Show(message, MethodBase.GetCurrentMethod().Name);
			}
			return result;
		}
	}
}
