/*
 * Holds one mail template row: an id, topic, source and content strings, and an integer adjunct.
 * LoadData reads these in that order after the empty constructor and stores the strings raw
 * through the setters. Each string getter turns a numeric stored value into language text through
 * BeanFactory.getLanguageContent on every read. It falls back to the stored string when the lookup
 * is empty or the text is not a number.
 */
using System;

namespace Data.Beans
{
    public class t_mailBean
    {
        #region variables

        private int m_t_id;
        private string m_t_topic;
        private string m_t_source;
        private string m_t_content;
        private int m_t_adjunct;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public string t_topic
        {
            set { m_t_topic = value; }
            get
            {
                // For example, a stored "77" returns the language text for 77 if it is not empty,
                // otherwise "77"; plain text or null is returned unchanged.
                int idx;
                bool ret = Int32.TryParse(m_t_topic, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_t_topic;
                }
                return m_t_topic;
            }
        }
        public string t_source
        {
            set { m_t_source = value; }
            get
            {
                // Same rule as t_topic; t_content below follows it too.
                int idx;
                bool ret = Int32.TryParse(m_t_source, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_t_source;
                }
                return m_t_source;
            }
        }
        public string t_content
        {
            set { m_t_content = value; }
            get
            {
                int idx;
                bool ret = Int32.TryParse(m_t_content, out idx);
                if (ret)
                {
                    string val = BeanFactory.getLanguageContent(idx);
                    if (val != string.Empty)
                        return val;
                    return m_t_content;
                }
                return m_t_content;
            }
        }
        public int t_adjunct
        {
            set { m_t_adjunct = value; }
            get { return m_t_adjunct; }
        }

        #endregion
        #region function
        public t_mailBean()
        {
        }

        /// <summary>
        /// A null stream returns early. The read order is an integer, three strings and an integer,
        /// and each call consumes the next value.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            t_topic = dis.ReadUTF();
            t_source = dis.ReadUTF();
            t_content = dis.ReadUTF();
            m_t_adjunct = dis.ReadInt();
        }

        #endregion
    }
}
