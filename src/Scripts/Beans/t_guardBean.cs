/*
 * Holds one guard row read from a DataInputStream. It contains land and guard levels, guard
 * amounts, two further guard level and amount pairs, durability values, an occupy type, time,
 * prestige and collect ints, and four raw reward strings. A caller creates the bean and calls
 * LoadData, which reads all 15 ints first and then the 4 strings. No field is translated.
 */
namespace Data.Beans
{
	public class t_guardBean
	{
		private int m_t_id;
		private int m_landLv;
		private int m_guardLv;
		private int m_guardLvSvr;
		private int m_guardAmount;
		private int m_durability;
		private int m_durabilityPlayer;
		private int m_occupyType;
		private int m_guardLv1;
		private int m_guardAmount1;
		private int m_guardLv2;
		private int m_guardAmount2;
		private int m_time;
		private int m_prestige;
		private int m_collect;
		
		public t_guardBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public int landLv{
			get { return m_landLv; }
			set { m_landLv = value; }
		}
		
		public int guardLv{
			get { return m_guardLv; }
			set { m_guardLv = value; }
		}
		
		public int guardLvSvr{
			get { return m_guardLvSvr; }
			set { m_guardLvSvr = value; }
		}
		
		public int guardAmount{
			get { return m_guardAmount; }
			set { m_guardAmount = value; }
		}
		
		public int durability{
			get { return m_durability; }
			set { m_durability = value; }
		}
		
		public int durabilityPlayer{
			get { return m_durabilityPlayer; }
			set { m_durabilityPlayer = value; }
		}
		
		public int occupyType{
			get { return m_occupyType; }
			set { m_occupyType = value; }
		}
		
		public int guardLv1{
			get { return m_guardLv1; }
			set { m_guardLv1 = value; }
		}
		
		public int guardAmount1{
			get { return m_guardAmount1; }
			set { m_guardAmount1 = value; }
		}
		
		public int guardLv2{
			get { return m_guardLv2; }
			set { m_guardLv2 = value; }
		}
		
		public int guardAmount2{
			get { return m_guardAmount2; }
			set { m_guardAmount2 = value; }
		}
		
		public int time{
			get { return m_time; }
			set { m_time = value; }
		}
		
		public int prestige{
			get { return m_prestige; }
			set { m_prestige = value; }
		}
		
		public int collect{
			get { return m_collect; }
			set { m_collect = value; }
		}
		
		/// <summary>
		/// The four reward properties are returned exactly as read; this class does not parse them.
		/// </summary>
		public string reward{
			get;
			set;
		}
		
		public string siegeReward{
			get;
			set;
		}
		
		public string killReward{
			get;
			set;
		}
		
		public string commanderReward{
			get;
			set;
		}
		/// <summary>
		/// The stream holds every int before any string, so a new int must be read before reward,
		/// or all four reward strings receive the wrong data. A null stream leaves ints at 0 and
		/// strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_landLv = dis.ReadInt();
				// guardLv and guardLvSvr are separate reads in adjacent positions, so swapping
				// them swaps their values silently.
				m_guardLv = dis.ReadInt();
				m_guardLvSvr = dis.ReadInt();
				m_guardAmount = dis.ReadInt();
				m_durability = dis.ReadInt();
				m_durabilityPlayer = dis.ReadInt();
				m_occupyType = dis.ReadInt();
				m_guardLv1 = dis.ReadInt();
				m_guardAmount1 = dis.ReadInt();
				m_guardLv2 = dis.ReadInt();
				m_guardAmount2 = dis.ReadInt();
				m_time = dis.ReadInt();
				m_prestige = dis.ReadInt();
				m_collect = dis.ReadInt();
				reward = dis.ReadUTF();
				siegeReward = dis.ReadUTF();
				killReward = dis.ReadUTF();
				commanderReward = dis.ReadUTF();
			}
		}
	}
}
