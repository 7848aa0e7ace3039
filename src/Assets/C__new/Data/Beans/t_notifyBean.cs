/*
 * Holds one notification row: integer id, day and is_const, plus strings for notify time, content
 * and day of week. LoadData reads id, day, time, content, is_const and day of week in that order
 * after the empty constructor. Only t_content is translated when read; t_notify_time and
 * t_day_of_week are returned exactly as loaded.
 */
namespace Data.Beans
{
    public class t_notifyBean
    {
        #region variables

        private int m_t_id;
        private int m_t_day;
        private string m_t_content;
        private int m_t_is_const;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int t_day
        {
            set { m_t_day = value; }
            get { return m_t_day; }
        }
        public string t_notify_time { set; get; }
        public string t_content
        {
            set { m_t_content = value; }
            get
            {
                int idx;
                // int.TryParse is the same method as Int32.TryParse. For example, a content string
                // of "15" returns the language text for 15 when it is not empty, otherwise "15".
                bool ret = int.TryParse(m_t_content, out idx);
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
        public int t_is_const
        {
            set { m_t_is_const = value; }
            get { return m_t_is_const; }
        }
        public string t_day_of_week { set; get; }

        #endregion
        #region functions
        public t_notifyBean()
        {
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            m_t_day = dis.ReadInt();
            t_notify_time = dis.ReadUTF();
            t_content = dis.ReadUTF();
            m_t_is_const = dis.ReadInt();
            t_day_of_week = dis.ReadUTF();
        }

        #endregion
    }
}
