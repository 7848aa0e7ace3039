/*
 * Holds one button row read from a DataInputStream: an id followed by four pairs, each an int
 * owner and a raw buttonList string. LoadData reads each owner immediately before its list, and no
 * string here goes through the language lookup.
 */
namespace Data.Beans
{
	public class t_buttonBean
	{
		private int m_t_id;
		private int m_owner0;
		private int m_owner1;
		private int m_owner2;
		private int m_owner3;
		
		public t_buttonBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public int owner0{
			get { return m_owner0; }
			set { m_owner0 = value; }
		}
		
		public string buttonList0{
			get;
			set;
		}
		
		public int owner1{
			get { return m_owner1; }
			set { m_owner1 = value; }
		}
		
		public string buttonList1{
			get;
			set;
		}
		
		public int owner2{
			get { return m_owner2; }
			set { m_owner2 = value; }
		}
		
		public string buttonList2{
			get;
			set;
		}
		
		public int owner3{
			get { return m_owner3; }
			set { m_owner3 = value; }
		}
		
		public string buttonList3{
			get;
			set;
		}
		/// <summary>
		/// Reads alternate ints and strings (owner0, buttonList0, through owner3, buttonList3), so
		/// pairs cannot be regrouped. A null stream leaves ints at 0 and strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_owner0 = dis.ReadInt();
				buttonList0 = dis.ReadUTF();
				m_owner1 = dis.ReadInt();
				buttonList1 = dis.ReadUTF();
				m_owner2 = dis.ReadInt();
				buttonList2 = dis.ReadUTF();
				m_owner3 = dis.ReadInt();
				buttonList3 = dis.ReadUTF();
			}
		}
	}
}
