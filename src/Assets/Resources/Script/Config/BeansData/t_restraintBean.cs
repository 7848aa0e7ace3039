/*
 * Holds three integers, an id, arms2 and damageReduce, read by LoadData in that order from a
 * binary stream. No value is range-checked or converted here, and a null stream leaves all three
 * at 0.
 */
namespace Data.Beans
{
	public class t_restraintBean
	{
		private int m_t_id;
		public int t_id {
			get {
				return this.m_t_id;
			}
			set {
				this.m_t_id = value;
			}
		}

		private int m_arms2;
		public int arms2 {
			get {
				return this.m_arms2;
			}
			set {
				this.m_arms2 = value;
			}
		}

		private int m_damageReduce;
		public int damageReduce {
			get {
				return this.m_damageReduce;
			}
			set {
				this.m_damageReduce = value;
			}
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_arms2 = dis.ReadInt();
				m_damageReduce = dis.ReadInt();
			}
		}
	}

}
