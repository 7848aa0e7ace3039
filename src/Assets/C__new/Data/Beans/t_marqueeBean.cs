/*
 * Holds one marquee row of id, type, a condition string, priority and desc; every member except
 * condition is an integer. LoadData reads them in that order after the empty constructor, and a
 * null stream leaves the defaults.
 */
namespace Data.Beans
{
    public class t_marqueeBean
    {
        #region variables

        private int m_t_id;
        private int m_type;
        private int m_priority;
        private int m_desc;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int type
        {
            set { m_type = value; }
            get { return m_type; }
        }
        public string condition { set; get; }
        public int priority
        {
            set { m_priority = value; }
            get { return m_priority; }
        }
        /// <summary>
        /// Here desc is an integer read with ReadInt and returned as is, not a string passed
        /// through the language lookup used by the other classes.
        /// </summary>
        public int desc
        {
            set { m_desc = value; }
            get { return m_desc; }
        }

        #endregion
        #region functions
        public t_marqueeBean()
        {
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            m_type = dis.ReadInt();
            condition = dis.ReadUTF();
            m_priority = dis.ReadInt();
            m_desc = dis.ReadInt();
        }

        #endregion
    }
}
