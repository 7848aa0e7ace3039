/*
 * Holds an id and three script strings, which LoadData reads in the order id, script id, ret,
 * recharge; a null stream leaves 0 and nulls, and the strings are returned exactly as read.
 */
namespace Data.Beans
{
	public class t_platform_check_scriptBean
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

		public string t_script_id {
			get;
			set;
		}

		public string t_script_ret {
			get;
			set;
		}

		public string t_script_recharge {
			get;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_script_id = dis.ReadUTF();
				t_script_ret = dis.ReadUTF();
				t_script_recharge = dis.ReadUTF();
			}
		}
	}

}
