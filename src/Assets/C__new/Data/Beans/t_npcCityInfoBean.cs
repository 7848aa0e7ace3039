/*
 * Holds one city record: ten integers for id, city type, element id, level, executive level, star
 * id and two coordinate pairs, followed by name and desc strings. LoadData runs after the empty
 * constructor, reads the ten integers and then the two strings in declared order, and stores the
 * strings raw. The name and desc getters turn a numeric stored string into language text through
 * BeanFactory.getLanguageContent on every read, and fall back to the stored string.
 */
using System;

namespace Data.Beans
{
    public class t_npcCityInfoBean
    {
        #region variables

        private int m_t_id;
        private int m_cityType;
        private int m_elementId;
        private int m_level;
        private int m_executiveLevel;
        private int m_starId;
        /// <summary>
        /// coordX/coordY and linkX/linkY are two separate integer pairs; nothing here relates them
        /// or checks their range.
        /// </summary>
        private int m_coordX;
        private int m_coordY;
        private int m_linkX;
        private int m_linkY;
        private string m_name;
        private string m_desc;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int cityType
        {
            set { m_cityType = value; }
            get { return m_cityType; }
        }
        public int elementId
        {
            set { m_elementId = value; }
            get { return m_elementId; }
        }
        public int level
        {
            set { m_level = value; }
            get { return m_level; }
        }
        public int executiveLevel
        {
            set { m_executiveLevel = value; }
            get { return m_executiveLevel; }
        }
        public int starId
        {
            set { m_starId = value; }
            get { return m_starId; }
        }
        public int coordX
        {
            set { m_coordX = value; }
            get { return m_coordX; }
        }
        public int coordY
        {
            set { m_coordY = value; }
            get { return m_coordY; }
        }
        public int linkX
        {
            set { m_linkX = value; }
            get { return m_linkX; }
        }
        public int linkY
        {
            set { m_linkY = value; }
            get { return m_linkY; }
        }
        public string name
        {
            set { m_name = value; }
            get
            {
                // For example, a stored "3001" returns the language text for 3001 if it is not
                // empty, otherwise "3001"; a non-numeric or null name is returned unchanged.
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
        public string desc
        {
            set { m_desc = value; }
            get
            {
                // Same lookup and fallback rule as name.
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

        #endregion
        #region functions

        public t_npcCityInfoBean()
        {
        }

        /// <summary>
        /// A null stream returns early with the defaults. Each read consumes the next stream value,
        /// so the ten ReadInt calls must come before the two ReadUTF calls to match the layout.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            m_cityType = dis.ReadInt();
            m_elementId = dis.ReadInt();
            m_level = dis.ReadInt();
            m_executiveLevel = dis.ReadInt();
            m_starId = dis.ReadInt();
            m_coordX = dis.ReadInt();
            m_coordY = dis.ReadInt();
            m_linkX = dis.ReadInt();
            m_linkY = dis.ReadInt();
            name = dis.ReadUTF();
            desc = dis.ReadUTF();
        }
        #endregion
    }
}
