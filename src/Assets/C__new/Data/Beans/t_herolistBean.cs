/*
 * Holds one hero definition row and exposes it through properties, several of which resolve
 * localized text when read. LoadData runs on a freshly constructed instance with a positioned
 * stream. It reads an id, four strings, nineteen integers and four more strings in a fixed order,
 * and stores the strings raw through the property setters. The getters for name, desc and tagText
 * treat a stored numeric string as a language entry id and ask BeanFactory.getLanguageContent for
 * its text on each read. Every other property returns exactly what was loaded.
 */
using System;

namespace Data.Beans
{
    public class t_herolistBean
    {
        #region variables

        private int m_t_id;
        /// <summary>
        /// These three string fields hold raw table values, either literal text or a numeric
        /// language id; only the matching getters translate them.
        /// </summary>
        private string m_name;
        private string m_desc;
        private string m_tagText;
        private int m_rank;
        private int m_amrs;
        private int m_cost;
        private int m_attackRatio;
        private int m_attackGrow;
        private int m_armorRatio;
        private int m_armorGrow;
        private int m_siegeRatio;
        private int m_siegeGrow;
        private int m_speed;
        private int m_speedGrow;
        private int m_technic;
        private int m_technicGrow;
        private int m_hpRatio;
        private int m_hpGrow;
        private int m_skill;
        private int m_makeSkill;
        private int m_skillPoint;
        private int m_team;

        #endregion
        #region properties
        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public string name
        {
            set { m_name = value; }
            // The lookup happens on every read, not at load. For example, a stored "1024" parses
            // to 1024 and returns the language text for that id if it is not empty. A stored
            // "Hero" fails to parse and is returned as is, and a null field also fails TryParse
            // and yields null.
            get
            {
                int idx;
                bool ret = Int32.TryParse(m_name, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    // If the lookup returns an empty string, the getter falls back to the raw
                    // stored string, so the caller sees the id text, such as "1024", instead of a
                    // blank.
                    if (val != string.Empty)
                        return val;
                    return m_name;
                }
                return m_name;
            }
        }
        public string desc
        {
            set { m_desc = value; }
            // Same lookup and fallback rule as name, applied to the description.
            get
            {
                int idx;
                bool ret = Int32.TryParse(m_desc, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_desc;
                }
                return m_desc;
            }
        }
        /// <summary>
        /// tag is stored and returned raw with no language lookup, unlike tagText.
        /// </summary>
        public string tag { set; get; }

        public string tagText
        {
            set { m_tagText = value; }
            // Same lookup and fallback rule as name, applied to the tag text.
            get
            {
                int idx;
                bool ret = Int32.TryParse(m_tagText, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_tagText;
                }
                return m_tagText;
            }
        }
        public int rank
        {
            set { m_rank = value; }
            get { return m_rank; }
        }
        public int amrs
        {
            set { m_amrs = value; }
            get { return m_amrs; }
        }
        public int cost
        {
            set { m_cost = value; }
            get { return m_cost; }
        }
        public int attackRatio
        {
            set { m_attackRatio = value; }
            get { return m_attackRatio; }
        }
        public int attackGrow
        {
            set { m_attackGrow = value; }
            get { return m_attackGrow; }
        }
        public int armorRatio
        {
            set { m_armorRatio = value; }
            get { return m_armorRatio; }
        }
        public int armorGrow
        {
            set { m_armorGrow = value; }
            get { return m_armorGrow; }
        }
        public int siegeRatio
        {
            set { m_siegeRatio = value; }
            get { return m_siegeRatio; }
        }
        public int siegeGrow
        {
            set { m_siegeGrow = value; }
            get { return m_siegeGrow; }
        }
        public int speed
        {
            set { m_speed = value; }
            get { return m_speed; }
        }
        public int speedGrow
        {
            set { m_speedGrow = value; }
            get { return m_speedGrow; }
        }
        public int technic
        {
            set { m_technic = value; }
            get { return m_technic; }
        }
        public int technicGrow
        {
            set { m_technicGrow = value; }
            get { return m_technicGrow; }
        }
        public int hpRatio
        {
            set { m_hpRatio = value; }
            get { return m_hpRatio; }
        }
        public int hpGrow
        {
            set { m_hpGrow = value; }
            get { return m_hpGrow; }
        }
        public int skill
        {
            set { m_skill = value; }
            get { return m_skill; }
        }
        public int makeSkill
        {
            set { m_makeSkill = value; }
            get { return m_makeSkill; }
        }
        public int skillPoint
        {
            set { m_skillPoint = value; }
            get { return m_skillPoint; }
        }
        public int team
        {
            set { m_team = value; }
            get { return m_team; }
        }
        /// <summary>
        /// These four picture strings are auto-properties with no backing m_ field and no lookup;
        /// LoadData reads them last.
        /// </summary>
        public string cardPic { set; get; }
        public string avatarPic { set; get; }
        public string big_card { set; get; }
        public string avatarBattle { set; get; }

        #endregion
        #region functions
        public t_herolistBean()
        {
        }

        /// <summary>
        /// Reads one hero record. A null stream returns without changing anything, so a new
        /// instance keeps its zeros and nulls.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            // The order must match the stored record layout because each call consumes the next
            // value; reordering would shift all later fields.
            m_t_id = dis.ReadInt();
            // Strings are assigned through the setters, which store them untranslated; translation
            // waits until a getter is called.
            name = dis.ReadUTF();
            desc = dis.ReadUTF();
            tag = dis.ReadUTF();
            tagText = dis.ReadUTF();
            // Nineteen integers follow, from rank through team, each stored directly in its
            // backing field without validation.
            m_rank = dis.ReadInt();
            m_amrs = dis.ReadInt();
            m_cost = dis.ReadInt();
            m_attackRatio = dis.ReadInt();
            m_attackGrow = dis.ReadInt();
            m_armorRatio = dis.ReadInt();
            m_armorGrow = dis.ReadInt();
            m_siegeRatio = dis.ReadInt();
            m_siegeGrow = dis.ReadInt();
            m_speed = dis.ReadInt();
            m_speedGrow = dis.ReadInt();
            m_technic = dis.ReadInt();
            m_technicGrow = dis.ReadInt();
            m_hpRatio = dis.ReadInt();
            m_hpGrow = dis.ReadInt();
            m_skill = dis.ReadInt();
            m_makeSkill = dis.ReadInt();
            m_skillPoint = dis.ReadInt();
            m_team = dis.ReadInt();
            // These are the final four strings; after them the stream is positioned just past this
            // record.
            cardPic = dis.ReadUTF();
            avatarPic = dis.ReadUTF();
            big_card = dis.ReadUTF();
            avatarBattle = dis.ReadUTF();
        }
        #endregion
    }
}
