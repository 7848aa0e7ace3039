/*
 * Holds one guard troop configuration row as plain integers: a troop id, level and experience,
 * then three identical groups of seven values for the first, second and third hero. A caller
 * creates the object with the empty constructor and then calls LoadData with a stream positioned
 * at the start of a record. LoadData fills every backing field directly through a fixed sequence
 * of 24 integer reads. The properties only store and return those fields, with no checks or
 * derived values, so any value read, including zero or a negative number, passes through
 * unchanged.
 */
namespace Data.Beans
{
    public class t_guardTroopBean
    {
        #region variables

        /// <summary>
        /// LoadData sets these backing fields in bulk, and the property setters set them one at a
        /// time; until either runs, each field holds zero.
        /// </summary>
        private int m_t_id;
        private int m_level;
        private int m_exp;
        /// <summary>
        /// The hero1 group of seven fields is repeated for hero2 and hero3 with the same layout,
        /// and LoadData reads each group in the same order.
        /// </summary>
        private int m_hero1;
        private int m_hero1Lv;
        private int m_hero1Army;
        private int m_hero1ArmyLevel;
        private int m_hero1Skill1Lv;
        private int m_hero1Skill2;
        private int m_hero1Skill3;
        private int m_hero2;
        private int m_hero2Lv;
        private int m_hero2Army;
        private int m_hero2ArmyLevel;
        private int m_hero2Skill1Lv;
        private int m_hero2Skill2;
        private int m_hero2Skill3;
        private int m_hero3;
        private int m_hero3Lv;
        private int m_hero3Army;
        private int m_hero3ArmyLevel;
        private int m_hero3Skill1Lv;
        private int m_hero3Skill2;
        private int m_hero3Skill3;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int level
        {
            set { m_level = value; }
            get { return m_level; }
        }
        public int exp
        {
            set { m_exp = value; }
            get { return m_exp; }
        }
        public int hero1
        {
            set { m_hero1 = value; }
            get { return m_hero1; }
        }
        public int hero1Lv
        {
            set { m_hero1Lv = value; }
            get { return m_hero1Lv; }
        }
        public int hero1Army
        {
            set { m_hero1Army = value; }
            get { return m_hero1Army; }
        }
        public int hero1ArmyLevel
        {
            set { m_hero1ArmyLevel = value; }
            get { return m_hero1ArmyLevel; }
        }
        public int hero1Skill1Lv
        {
            set { m_hero1Skill1Lv = value; }
            get { return m_hero1Skill1Lv; }
        }
        public int hero1Skill2
        {
            set { m_hero1Skill2 = value; }
            get { return m_hero1Skill2; }
        }
        public int hero1Skill3
        {
            set { m_hero1Skill3 = value; }
            get { return m_hero1Skill3; }
        }
        public int hero2
        {
            set { m_hero2 = value; }
            get { return m_hero2; }
        }
        public int hero2Lv
        {
            set { m_hero2Lv = value; }
            get { return m_hero2Lv; }
        }
        public int hero2Army
        {
            set { m_hero2Army = value; }
            get { return m_hero2Army; }
        }
        public int hero2ArmyLevel
        {
            set { m_hero2ArmyLevel = value; }
            get { return m_hero2ArmyLevel; }
        }
        public int hero2Skill1Lv
        {
            set { m_hero2Skill1Lv = value; }
            get { return m_hero2Skill1Lv; }
        }
        public int hero2Skill2
        {
            set { m_hero2Skill2 = value; }
            get { return m_hero2Skill2; }
        }
        public int hero2Skill3
        {
            set { m_hero2Skill3 = value; }
            get { return m_hero2Skill3; }
        }
        public int hero3
        {
            set { m_hero3 = value; }
            get { return m_hero3; }
        }
        public int hero3Lv
        {
            set { m_hero3Lv = value; }
            get { return m_hero3Lv; }
        }
        public int hero3Army
        {
            set { m_hero3Army = value; }
            get { return m_hero3Army; }
        }
        public int hero3ArmyLevel
        {
            set { m_hero3ArmyLevel = value; }
            get { return m_hero3ArmyLevel; }
        }
        public int hero3Skill1Lv
        {
            set { m_hero3Skill1Lv = value; }
            get { return m_hero3Skill1Lv; }
        }
        public int hero3Skill2
        {
            set { m_hero3Skill2 = value; }
            get { return m_hero3Skill2; }
        }
        public int hero3Skill3
        {
            set { m_hero3Skill3 = value; }
            get { return m_hero3Skill3; }
        }

        #endregion
        #region function

        public t_guardTroopBean()
        {
        }

        /// <summary>
        /// Reads one record from dis. A null stream returns at once and leaves the object
        /// untouched, so a new instance keeps all zeros. No value is range-checked.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            // The reads are in this fixed order because each ReadInt takes the next value from the
            // stream. Moving, adding or removing a line shifts every later field out of place and
            // misaligns every record that follows.
            m_t_id = dis.ReadInt();
            m_level = dis.ReadInt();
            m_exp = dis.ReadInt();
            // First hero group: id, level, army, army level, then the three skill values, read in
            // the order the fields are declared.
            m_hero1 = dis.ReadInt();
            m_hero1Lv = dis.ReadInt();
            m_hero1Army = dis.ReadInt();
            m_hero1ArmyLevel = dis.ReadInt();
            m_hero1Skill1Lv = dis.ReadInt();
            m_hero1Skill2 = dis.ReadInt();
            m_hero1Skill3 = dis.ReadInt();
            // Second hero group, with the same seven-value layout as the first.
            m_hero2 = dis.ReadInt();
            m_hero2Lv = dis.ReadInt();
            m_hero2Army = dis.ReadInt();
            m_hero2ArmyLevel = dis.ReadInt();
            m_hero2Skill1Lv = dis.ReadInt();
            m_hero2Skill2 = dis.ReadInt();
            m_hero2Skill3 = dis.ReadInt();
            // Third hero group; once it is read, all 24 integers of the record have been consumed.
            m_hero3 = dis.ReadInt();
            m_hero3Lv = dis.ReadInt();
            m_hero3Army = dis.ReadInt();
            m_hero3ArmyLevel = dis.ReadInt();
            m_hero3Skill1Lv = dis.ReadInt();
            m_hero3Skill2 = dis.ReadInt();
            m_hero3Skill3 = dis.ReadInt();
        }

        #endregion
    }
}
