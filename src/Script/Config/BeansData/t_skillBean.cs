/*
 * Holds one skill row of twenty-seven values read from a binary stream: integer ids, levels,
 * timing and targeting values, four language-resolved texts, and raw strings for variable,
 * effectId and icon. LoadData fills them in one fixed sequence. name, desc, triggerTypeText and
 * targetText translate numeric stored text through BeanFactory on each read, while all other
 * members return what was loaded.
 */
namespace Data.Beans
{
	public class t_skillBean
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

		private int m_baseId;
		public int baseId {
			get {
				return this.m_baseId;
			}
			set {
				this.m_baseId = value;
			}
		}

		private int m_quality;
		public int quality {
			get {
				return this.m_quality;
			}
			set {
				this.m_quality = value;
			}
		}

		private int m_delay;
		public int delay {
			get {
				return this.m_delay;
			}
			set {
				this.m_delay = value;
			}
		}

		private int m_cd;
		public int cd {
			get {
				return this.m_cd;
			}
			set {
				this.m_cd = value;
			}
		}

		private int m_priority;
		public int priority {
			get {
				return this.m_priority;
			}
			set {
				this.m_priority = value;
			}
		}

		/// <summary>
		/// A stored value like "3100" is looked up as language id 3100. When the lookup returns
		/// String.Empty, or the text is not an integer or is null, the stored text itself is
		/// returned.
		/// </summary>
		private string m_name;
		public string name {
			get {
				int status;
				bool ret = int.TryParse(m_name, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_name;
					} else {
						return content;
					}
				} else {
					return m_name;
				}
			}
			set {
				this.m_name = value;
			}
		}

		/// <summary>
		/// Same lookup as name; desc is not combined with variable here.
		/// </summary>
		private string m_desc;
		public string desc {
			get {
				int status;
				bool ret = int.TryParse(m_desc, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_desc;
					} else {
						return content;
					}
				} else {
					return m_desc;
				}
			}
			set {
				this.m_desc = value;
			}
		}

		/// <summary>
		/// Kept as the stream's raw string, with no parsing or validation.
		/// </summary>
		public string variable {
			get;
			set;
		}

		private int m_level;
		public int level {
			get {
				return this.m_level;
			}
			set {
				this.m_level = value;
			}
		}

		/// <summary>
		/// level and maxLevel are independent values; nothing here keeps level at or below
		/// maxLevel.
		/// </summary>
		private int m_maxLevel;
		public int maxLevel {
			get {
				return this.m_maxLevel;
			}
			set {
				this.m_maxLevel = value;
			}
		}

		private int m_upgrade;
		public int upgrade {
			get {
				return this.m_upgrade;
			}
			set {
				this.m_upgrade = value;
			}
		}

		private int m_triggerType;
		public int triggerType {
			get {
				return this.m_triggerType;
			}
			set {
				this.m_triggerType = value;
			}
		}

		/// <summary>
		/// Read from its own column and never derived from triggerType; it uses the same numeric
		/// lookup as name.
		/// </summary>
		private string m_triggerTypeText;
		public string triggerTypeText {
			get {
				int status;
				bool ret = int.TryParse(m_triggerTypeText, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_triggerTypeText;
					} else {
						return content;
					}
				} else {
					return m_triggerTypeText;
				}
			}
			set {
				this.m_triggerTypeText = value;
			}
		}

		private int m_target;
		public int target {
			get {
				return this.m_target;
			}
			set {
				this.m_target = value;
			}
		}

		/// <summary>
		/// Like triggerTypeText, this text is loaded separately from target and is resolved through
		/// the same language lookup.
		/// </summary>
		private string m_targetText;
		public string targetText {
			get {
				int status;
				bool ret = int.TryParse(m_targetText, out status);
				if (ret) {
					string content = BeanFactory.getLanguageContent (status);
					if (content == System.String.Empty) {
						return m_targetText;
					} else {
						return content;
					}
				} else {
					return m_targetText;
				}
			}
			set {
				this.m_targetText = value;
			}
		}

		private int m_quantity;
		public int quantity {
			get {
				return this.m_quantity;
			}
			set {
				this.m_quantity = value;
			}
		}

		private int m_range;
		public int range {
			get {
				return this.m_range;
			}
			set {
				this.m_range = value;
			}
		}

		private int m_chance;
		public int chance {
			get {
				return this.m_chance;
			}
			set {
				this.m_chance = value;
			}
		}

		private int m_limit;
		public int limit {
			get {
				return this.m_limit;
			}
			set {
				this.m_limit = value;
			}
		}

		/// <summary>
		/// Unlike the int effectId in t_skillEffectBean, this one is a string, so its content is
		/// not parsed or validated here.
		/// </summary>
		public string effectId {
			get;
			set;
		}

		private int m_animState;
		public int animState {
			get {
				return this.m_animState;
			}
			set {
				this.m_animState = value;
			}
		}

		private int m_stillOnDefender;
		public int stillOnDefender {
			get {
				return this.m_stillOnDefender;
			}
			set {
				this.m_stillOnDefender = value;
			}
		}

		private int m_stillOnAttacker;
		public int stillOnAttacker {
			get {
				return this.m_stillOnAttacker;
			}
			set {
				this.m_stillOnAttacker = value;
			}
		}

		public string icon {
			get;
			set;
		}

		private int m_eftId;
		public int eftId {
			get {
				return this.m_eftId;
			}
			set {
				this.m_eftId = value;
			}
		}

		private int m_skillShowTime;
		public int skillShowTime {
			get {
				return this.m_skillShowTime;
			}
			set {
				this.m_skillShowTime = value;
			}
		}

		/// <summary>
		/// Reads six ints, name, desc, variable, four ints, triggerTypeText, target, targetText,
		/// four ints, effectId, three ints, icon, then two ints. The sequence must match the data
		/// file exactly, because each read moves the stream forward. A null stream leaves 0 and
		/// null in every field.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_baseId = dis.ReadInt();
				m_quality = dis.ReadInt();
				m_delay = dis.ReadInt();
				m_cd = dis.ReadInt();
				m_priority = dis.ReadInt();
				name = dis.ReadUTF();
				desc = dis.ReadUTF();
				variable = dis.ReadUTF();
				m_level = dis.ReadInt();
				m_maxLevel = dis.ReadInt();
				m_upgrade = dis.ReadInt();
				m_triggerType = dis.ReadInt();
				triggerTypeText = dis.ReadUTF();
				m_target = dis.ReadInt();
				targetText = dis.ReadUTF();
				m_quantity = dis.ReadInt();
				m_range = dis.ReadInt();
				m_chance = dis.ReadInt();
				m_limit = dis.ReadInt();
				effectId = dis.ReadUTF();
				m_animState = dis.ReadInt();
				m_stillOnDefender = dis.ReadInt();
				m_stillOnAttacker = dis.ReadInt();
				icon = dis.ReadUTF();
				m_eftId = dis.ReadInt();
				m_skillShowTime = dis.ReadInt();
			}
		}
	}

}
