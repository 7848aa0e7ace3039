/*
 * Holds one skill effect row of twenty-nine values: mostly integers named for chances, targets,
 * timing, groups and priorities, plus a data string, two tip texts and an icon string. LoadData
 * reads all of them from a binary stream in one fixed sequence that must match the data file. The
 * two tip getters resolve numeric stored text through BeanFactory language content on every read.
 * Every other value is returned exactly as loaded, with no range checks or conversions.
 */
namespace Data.Beans {
    public class t_skillEffectBean {
        private int m_t_id;
        public int t_id {
            get {
                return this.m_t_id;
            }
            set {
                this.m_t_id = value;
            }
        }

        /// <summary>
        /// Both chance fields are raw integers from the stream; this class does no scaling,
        /// clamping or random roll.
        /// </summary>
        private int m_triggerChance;
        public int triggerChance {
            get {
                return this.m_triggerChance;
            }
            set {
                this.m_triggerChance = value;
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

        private int m_effectId;
        public int effectId {
            get {
                return this.m_effectId;
            }
            set {
                this.m_effectId = value;
            }
        }

        /// <summary>
        /// The only string among the leading fields. It is stored unparsed, and its format is not
        /// checked here.
        /// </summary>
        public string data {
            get;
            set;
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

        private int m_quantity;
        public int quantity {
            get {
                return this.m_quantity;
            }
            set {
                this.m_quantity = value;
            }
        }

        private int m_buffType;
        public int buffType {
            get {
                return this.m_buffType;
            }
            set {
                this.m_buffType = value;
            }
        }

        private int m_triggerTime;
        public int triggerTime {
            get {
                return this.m_triggerTime;
            }
            set {
                this.m_triggerTime = value;
            }
        }

        /// <summary>
        /// stillOnDefender and stillOnAttacker are plain ints, not bools, so any nonzero or
        /// negative value read from the stream is kept as is.
        /// </summary>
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

        private int m_source;
        public int source {
            get {
                return this.m_source;
            }
            set {
                this.m_source = value;
            }
        }

        /// <summary>
        /// nonMiss, like cleanOrNot, is stored as an int rather than a flag; no value is normalized
        /// to 0 or 1.
        /// </summary>
        private int m_nonMiss;
        public int nonMiss {
            get {
                return this.m_nonMiss;
            }
            set {
                this.m_nonMiss = value;
            }
        }

        /// <summary>
        /// buffGroup, priority and triggerPriority are independent integers; this class does not
        /// compare or order effects by them.
        /// </summary>
        private int m_buffGroup;
        public int buffGroup {
            get {
                return this.m_buffGroup;
            }
            set {
                this.m_buffGroup = value;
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

        private int m_triggerPriority;
        public int triggerPriority {
            get {
                return this.m_triggerPriority;
            }
            set {
                this.m_triggerPriority = value;
            }
        }

        /// <summary>
        /// time, delay, cd and needTime are stored as read. Their unit is not set by this class,
        /// and negative values are not rejected.
        /// </summary>
        private int m_time;
        public int time {
            get {
                return this.m_time;
            }
            set {
                this.m_time = value;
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

        private int m_damageType;
        public int damageType {
            get {
                return this.m_damageType;
            }
            set {
                this.m_damageType = value;
            }
        }

        private int m_damageTarget;
        public int damageTarget {
            get {
                return this.m_damageTarget;
            }
            set {
                this.m_damageTarget = value;
            }
        }

        private int m_effectType;
        public int effectType {
            get {
                return this.m_effectType;
            }
            set {
                this.m_effectType = value;
            }
        }

        private int m_cleanOrNot;
        public int cleanOrNot {
            get {
                return this.m_cleanOrNot;
            }
            set {
                this.m_cleanOrNot = value;
            }
        }

        private int m_needTime;
        public int needTime {
            get {
                return this.m_needTime;
            }
            set {
                this.m_needTime = value;
            }
        }

        /// <summary>
        /// The getter parses the stored text on each read. "8800" yields
        /// BeanFactory.getLanguageContent(8800) unless that lookup is String.Empty, in which case
        /// "8800" is returned. Text that is not an integer, null included, is returned unchanged.
        /// </summary>
        private string m_buffTip_get;
        public string buffTip_get {
            get {
                int status;
                bool ret = int.TryParse(m_buffTip_get, out status);
                if (ret) {
                    string content = BeanFactory.getLanguageContent(status);
                    if (content == System.String.Empty) {
                        return m_buffTip_get;
                    }
                    else {
                        return content;
                    }
                }
                else {
                    return m_buffTip_get;
                }
            }
            set {
                this.m_buffTip_get = value;
            }
        }

        /// <summary>
        /// Follows the same lookup and fallback as buffTip_get.
        /// </summary>
        private string m_buffTip_trigger;
        public string buffTip_trigger {
            get {
                int status;
                bool ret = int.TryParse(m_buffTip_trigger, out status);
                if (ret) {
                    string content = BeanFactory.getLanguageContent(status);
                    if (content == System.String.Empty) {
                        return m_buffTip_trigger;
                    }
                    else {
                        return content;
                    }
                }
                else {
                    return m_buffTip_trigger;
                }
            }
            set {
                this.m_buffTip_trigger = value;
            }
        }

        private int m_buffTip_position;
        public int buffTip_position {
            get {
                return this.m_buffTip_position;
            }
            set {
                this.m_buffTip_position = value;
            }
        }

        /// <summary>
        /// Returned exactly as read; unlike the tip texts, it is never passed to the language
        /// lookup.
        /// </summary>
        public string buffIcon {
            get;
            set;
        }

        private int m_doAttack;
        public int doAttack {
            get {
                return this.m_doAttack;
            }
            set {
                this.m_doAttack = value;
            }
        }

        /// <summary>
        /// Reads four ints, data, nineteen ints, the two tip strings, buffTip_position, buffIcon
        /// and doAttack, in that order. Every read advances the stream, so inserting, removing or
        /// swapping one read shifts all later values. Ints go straight to their backing fields,
        /// while the tips pass through setters that store the raw text. A null stream leaves 0 and
        /// null everywhere.
        /// </summary>
        public void LoadData(DataInputStream dis) {
            if (dis != null) {
                m_t_id = dis.ReadInt();
                m_triggerChance = dis.ReadInt();
                m_chance = dis.ReadInt();
                m_effectId = dis.ReadInt();
                data = dis.ReadUTF();
                m_target = dis.ReadInt();
                m_quantity = dis.ReadInt();
                m_buffType = dis.ReadInt();
                m_triggerTime = dis.ReadInt();
                m_stillOnDefender = dis.ReadInt();
                m_stillOnAttacker = dis.ReadInt();
                m_source = dis.ReadInt();
                m_nonMiss = dis.ReadInt();
                m_buffGroup = dis.ReadInt();
                m_priority = dis.ReadInt();
                m_triggerPriority = dis.ReadInt();
                m_time = dis.ReadInt();
                m_delay = dis.ReadInt();
                m_cd = dis.ReadInt();
                m_damageType = dis.ReadInt();
                m_damageTarget = dis.ReadInt();
                m_effectType = dis.ReadInt();
                m_cleanOrNot = dis.ReadInt();
                m_needTime = dis.ReadInt();
                buffTip_get = dis.ReadUTF();
                buffTip_trigger = dis.ReadUTF();
                m_buffTip_position = dis.ReadInt();
                buffIcon = dis.ReadUTF();
                m_doAttack = dis.ReadInt();
            }
        }
    }
}
