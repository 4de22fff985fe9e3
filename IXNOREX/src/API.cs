/*
 * Gathers Win32 imports for INI files and message pumping together with static VB-style string
 * helpers and number conversions. The three-argument Mid, Left and Right take 1-based starts or
 * counts and return an empty string rather than throwing on out-of-range input. ToHex, ShortToHex
 * and RollRight are built on Right, Left, DecToBin and BinToDec. The only fields are the two
 * message constants.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace IXNOREX
{
	public static class API
	{
		public struct MSG
		{
			public int HWnd;

			public int Msg;

			public int WParam;

			public int LParam;

			public int Time;

			public POINTAPI Pt;
		}

		public struct POINTAPI
		{
			public int x;

			public int y;
		}

		public enum PeekMsgOption
		{
			PM_NOREMOVE = 0,
			PM_REMOVE = 1
		}

		public static int WM_PAINT = 15;

		public static int WM_TIMER = 275;

		[DllImport("advapi32.dll")]
		private static extern int OpenProcessToken(int nProcessHandle, int nDisiredAccess, int nTokenHandle);

		[DllImport("kernel32.dll")]
		private static extern int GetCurrentProcess();

		[DllImport("kernel32.dll")]
		private static extern int GetLastError();

		[DllImport("kernel32.dll")]
		public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnString, uint nSize, string lpFileName);

		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
		private static extern uint GetPrivateProfileStringByByteArray(string lpAppName, string lpKeyName, string lpDefault, byte[] lpReturnString, uint nSize, string lpFileName);

		[DllImport("kernel32.dll")]
		public static extern int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

		[DllImport("kernel32.dll")]
		public static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

		[DllImport("User32.dll", SetLastError = true)]
		private static extern bool ExitWindowsEx(int flag, int reserved);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool PeekMessage(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool TranslateMessage(ref MSG lpMsg);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern int DispatchMessage(ref MSG lpMsg);

		public static int GetCurrentPID()
		{
			return Process.GetCurrentProcess().Id;
		}

		public static bool SystemShutdown()
		{
			return false;
		}

		/// <summary>
		/// Reads into a 256-character buffer, so longer values come back cut short, and trims
		/// surrounding whitespace; szDefault comes back when the key is absent.
		/// </summary>
		public static string GetPrivateProfileStringEx(string szApp, string szKey, string szDefault, string szFile)
		{
			StringBuilder stringBuilder = new StringBuilder(256);
			GetPrivateProfileString(szApp, szKey, szDefault, stringBuilder, 256u, szFile);
			return stringBuilder.ToString().Trim();
		}

		/// <summary>
		/// Walks the tree depth first: each child is followed at once by all of its descendants,
		/// and top itself is not in the result.
		/// </summary>
		public static Control[] GetAllControls(Control top)
		{
			ArrayList controls = new ArrayList();
			foreach (Control control in top.Controls)
			{
				controls.Add(control);
				controls.AddRange(GetAllControls(control));
			}
			return (Control[])controls.ToArray(typeof(Control));
		}

		public static bool PeekMessageEx(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg)
		{
			return PeekMessage(ref lpMsg, hwnd, wMsgFilterMin, wMsgFilterMax, wRemoveMsg);
		}

		public static int DispatchMessageEx(ref MSG lpMsg)
		{
			return DispatchMessage(ref lpMsg);
		}

		public static string ConvByteToString(byte bytData)
		{
			return ConvByteToString(new byte[] { bytData });
		}

		/// <summary>
		/// Decodes as ASCII, so bytes above 0x7F become '?', and each NUL byte becomes the
		/// character '0'; bytes 0x41 0x00 give "A0".
		/// </summary>
		public static string ConvByteToString(byte[] bytDatas)
		{
			string ascii = Encoding.GetEncoding("ASCII").GetString(bytDatas);
			return ascii.Replace("\0", "0");
		}

		/// <summary>
		/// Any text that Convert.ToInt32 rejects in base 16 yields 0; "FFFF" gives 65535, which
		/// callers casting to short read as -1.
		/// </summary>
		public static int ConvHexToInt(string szHexValue)
		{
			int result;
			try
			{
				result = Convert.ToInt32(szHexValue, 16);
			}
			catch
			{
				result = 0;
			}
			return result;
		}

		public static string ConvShortToHex(short nValue)
		{
			return Convert.ToString(nValue, 16);
		}

		/// <summary>
		/// Pads with eight zeros, keeps the rightmost mojiLen digits and upper-cases them: 255
		/// gives "00FF", while 0x12345 with the default length gives "2345".
		/// </summary>
		public static string ToHex(uint nValue, int mojiLen = 4)
		{
			return Right("00000000" + Convert.ToString(nValue, 16), mojiLen).ToUpper();
		}

		public static string ShortToHex(short nValue, int mojiLen = 4)
		{
			return Right("0000" + Convert.ToString(nValue, 16), mojiLen).ToUpper();
		}

		/// <summary>
		/// Works like VB Mid with a 1-based start: Mid("ABCDE", 2, 3) gives "BCD", a length running
		/// past the end returns the rest, and a start of zero or beyond the length gives an empty
		/// string.
		/// </summary>
		public static string Mid(string szValue, int nStart, int nLength)
		{
			string result;
			if (nStart <= 0)
			{
				result = string.Empty;
			}
			else if (nLength < 0)
			{
				result = string.Empty;
			}
			else if (szValue == null || szValue.Length < nStart)
			{
				result = string.Empty;
			}
			else if (szValue.Length < nStart + nLength)
			{
				result = szValue.Substring(nStart - 1);
			}
			else
			{
				result = szValue.Substring(nStart - 1, nLength);
			}
			return result;
		}

		public static string Mid(string szValue, int nStart)
		{
			// Passes the whole length as the count so the tail from nStart is returned; szValue
			// must not be null, because its Length is read before the other overload's checks.
			return Mid(szValue, nStart, szValue.Length);
		}

		public static string Left(string szValue, int nLength)
		{
			string result;
			if (szValue == null || nLength < 0)
			{
				result = string.Empty;
			}
			else if (szValue.Length <= nLength)
			{
				result = szValue;
			}
			else
			{
				result = szValue.Substring(0, nLength);
			}
			return result;
		}

		public static string Right(string szValue, int nLength)
		{
			string result;
			if (szValue == null || nLength < 0)
			{
				result = string.Empty;
			}
			else if (szValue.Length <= nLength)
			{
				result = szValue;
			}
			else
			{
				result = szValue.Substring(szValue.Length - nLength, nLength);
			}
			return result;
		}

		/// <summary>
		/// Puts the binary digits after a leading "0", e.g. 6 becomes "0110"; zero and negative
		/// input give "0".
		/// </summary>
		public static string DecToBin(long szValue)
		{
			string szBin = "0";
			for (long rest = szValue; rest > 0; rest /= 2L)
			{
				szBin = szBin.Insert(1, (szValue % 2L).ToString());
				szValue /= 2L;
			}
			return szBin;
		}

		/// <summary>
		/// Parses the text as a decimal number and weights each decimal digit by the next power of
		/// two from the right: "0110" parses to 110, giving 0×1 + 1×2 + 1×4 = 6. A value above
		/// Int32.MaxValue makes Convert.ToInt32 throw.
		/// </summary>
		public static long BinToDec(string szValue)
		{
			long result = 0L;
			int weight = 1;
			int digits = Convert.ToInt32(szValue);
			int i = 1;
			while (digits > 0)
			{
				int digit = digits % 10;
				if (i == 1)
				{
					weight = weight;
				}
				else
				{
					weight *= 2;
				}
				result += digit * weight;
				i++;
				digits /= 10;
			}
			return result;
		}

		/// <summary>
		/// Shifts right by n bits through text: DecToBin(6) is "0110", dropping one character
		/// leaves "011", and BinToDec turns that into 3. Because of the leading "0", any n at or
		/// above the bit count gives 0, as does a zero or negative Value.
		/// </summary>
		public static long RollRight(long Value, byte n)
		{
			string szBin = DecToBin(Value);
			long result;
			if (n < szBin.Length)
			{
				szBin = Left(szBin, szBin.Length - n);
				result = BinToDec(szBin);
			}
			else
			{
				result = 0L;
			}
			return result;
		}

		public static void CallLog(string szClassName, string szMethod)
		{
		}
	}
}
