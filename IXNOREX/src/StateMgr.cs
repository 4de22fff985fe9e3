/*
 * Keeps an int flag word that callers set, clear and test by bit mask, and exposes its low 16 bits
 * as a bool array.
 */
namespace IXNOREX
{
	public class StateMgr
	{
		private int _state;

		public int IntData
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}

		public bool[] BitData
		{
			get
			{
				bool[] data = new bool[16];
				checked
				{
					int i = 0;
					int onState;
					do
					{
						// Bit i of the state maps to array slot i, so slot 0 is the least
						// significant bit.
						onState = 1 << i;
						if ((_state & onState) != 0)
						{
							data[i] = true;
						}
						i++;
					}
					while (i <= 15);
				}
				return data;
			}
		}

		public StateMgr()
		{
			_state = 0;
		}

		public void BitON(int onState)
		{
			_state |= onState;
		}

		public void BitOFF(int offState)
		{
			_state &= ~offState;
		}

		/// <summary>
		/// True when any bit of the mask is set; BitOFFCheck is true only when every masked bit is
		/// clear, so a zero mask gives false here and true there.
		/// </summary>
		public bool BitONCheck(int chkState)
		{
			bool result;
			if ((_state & chkState) == 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public bool BitOFFCheck(int chkState)
		{
			bool result;
			if ((_state & chkState) != 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
	}
}
