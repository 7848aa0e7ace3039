/*
 * Holds one cdk row from a DataInputStream: an id, t_cdk_limit, t_player_limit, a raw t_reward
 * string and t_tongshuaili. LoadData must be called after construction to fill them, and no value
 * is translated or checked.
 */
namespace Data.Beans
{
	public class t_cdkBean
	{
		private int m_t_id;
		private int m_t_cdk_limit;
		private int m_t_player_limit;
		private int m_t_tongshuaili;
		
		public t_cdkBean()
		{
		}
		
		public int t_id{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		
		public int t_cdk_limit{
			get { return m_t_cdk_limit; }
			set { m_t_cdk_limit = value; }
		}
		
		public int t_player_limit{
			get { return m_t_player_limit; }
			set { m_t_player_limit = value; }
		}
		
		public string t_reward{
			get;
			set;
		}
		
		public int t_tongshuaili{
			get { return m_t_tongshuaili; }
			set { m_t_tongshuaili = value; }
		}
		/// <summary>
		/// The t_reward string falls between the third and fifth ints, so its read must stay in
		/// that position.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_cdk_limit = dis.ReadInt();
				m_t_player_limit = dis.ReadInt();
				t_reward = dis.ReadUTF();
				m_t_tongshuaili = dis.ReadInt();
			}
		}
	}
}
