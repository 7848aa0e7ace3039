/*
 * Holds one skill research row: an id, integer learn limit, progress and quality values, and two
 * raw limit strings. LoadData reads four ints, armsLimit, two ints and learnArmsLimit in that
 * order. A null stream leaves 0 and null, and nothing is validated or parsed here.
 */
namespace Data.Beans
{
	public class t_skillResearchBean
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

		private int m_learnLimit;
		public int learnLimit {
			get {
				return this.m_learnLimit;
			}
			set {
				this.m_learnLimit = value;
			}
		}

		private int m_baseProgress;
		public int baseProgress {
			get {
				return this.m_baseProgress;
			}
			set {
				this.m_baseProgress = value;
			}
		}

		private int m_sourceProgress;
		public int sourceProgress {
			get {
				return this.m_sourceProgress;
			}
			set {
				this.m_sourceProgress = value;
			}
		}

		/// <summary>
		/// armsLimit and learnArmsLimit stay as unparsed strings; their separators and format are
		/// not checked in this class.
		/// </summary>
		public string armsLimit {
			get;
			set;
		}

		private int m_qualityLimit;
		public int qualityLimit {
			get {
				return this.m_qualityLimit;
			}
			set {
				this.m_qualityLimit = value;
			}
		}

		private int m_progress;
		public int progress {
			get {
				return this.m_progress;
			}
			set {
				this.m_progress = value;
			}
		}

		public string learnArmsLimit {
			get;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_learnLimit = dis.ReadInt();
				m_baseProgress = dis.ReadInt();
				m_sourceProgress = dis.ReadInt();
				armsLimit = dis.ReadUTF();
				m_qualityLimit = dis.ReadInt();
				m_progress = dis.ReadInt();
				learnArmsLimit = dis.ReadUTF();
			}
		}
	}

}
