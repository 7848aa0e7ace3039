/*
 * Holds one land record made of integers for id, level, type, value and two radii, plus strings
 * for abname, name, pic, desc and tip. LoadData runs after the empty constructor, reads these
 * values in the declared order and stores the strings unchanged. The name, desc and tip getters
 * turn a numeric stored string into language text through BeanFactory.getLanguageContent on each
 * read. They fall back to the stored string when the lookup is empty, while abname and pic are
 * returned raw.
 */
using System;

namespace Data.Beans
{
    public class t_landNameBean
    {
        #region variables

        private int m_t_id;
        private int m_level;
        private int m_type;
        private string m_name;
        private int m_value;
        private int m_radiusX;
        private int m_radiusY;
        private string m_desc;
        private string m_tip;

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
        public int type
        {
            set { m_type = value; }
            get { return m_type; }
        }
        /// <summary>
        /// Stored and returned raw; only name, desc and tip go through the language lookup.
        /// </summary>
        public string abname { set; get; }
        public string name
        {
            set { m_name = value; }
            get
            {
                // For example, "42" parses and returns the text for id 42 when it is not empty,
                // otherwise "42". Text that does not parse, or null, comes back unchanged.
                int idx;
                bool ret = Int32.TryParse(m_name, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_name;
                }
                return m_name;
            }
        }
        public string pic { set; get; }
        /// <summary>
        /// Inside this property's setter, value means the setter's implicit parameter and not the
        /// property itself, so the setter assigns the incoming number to m_value.
        /// </summary>
        public int value
        {
            set { m_value = value; }
            get { return m_value; }
        }
        public int radiusX
        {
            set { m_radiusX = value; }
            get { return m_radiusX; }
        }
        public int radiusY
        {
            set { m_radiusY = value; }
            get { return m_radiusY; }
        }
        public string desc
        {
            set { m_desc = value; }
            // Same lookup and fallback rule as name; tip below follows it too.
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
        public string tip
        {
            set { m_tip = value; }
            get
            {
                int idx;
                bool ret = Int32.TryParse(m_tip, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_tip;
                }
                return m_tip;
            }
        }

        #endregion
        #region functions

        public t_landNameBean()
        {
        }

        /// <summary>
        /// A null stream returns early and leaves all defaults in place.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            // The read order is three integers, three strings, three integers, then two strings.
            // Each call consumes the next stream value, so this order must match the data.
            m_t_id = dis.ReadInt();
            m_level = dis.ReadInt();
            m_type = dis.ReadInt();
            abname = dis.ReadUTF();
            name = dis.ReadUTF();
            pic = dis.ReadUTF();
            m_value = dis.ReadInt();
            m_radiusX = dis.ReadInt();
            m_radiusY = dis.ReadInt();
            desc = dis.ReadUTF();
            tip = dis.ReadUTF();
        }
        #endregion
    }
}
