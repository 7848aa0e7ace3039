/*
 * Holds one record of an integer id, an integer value and a text string, which LoadData reads in
 * that order after the empty constructor. The text is returned raw with no language lookup, and a
 * null stream leaves zero and null.
 */
namespace Data.Beans
{
    public class t_newbie_dataBean
    {
        #region variables

        private int m_t_id;
        private int m_value;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int value
        {
            set { m_value = value; }
            get { return m_value; }
        }
        public string text { set; get; }

        #endregion
        #region functions
        public t_newbie_dataBean()
        {
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            m_value = dis.ReadInt();
            text = dis.ReadUTF();
        }

        #endregion
    }
}
