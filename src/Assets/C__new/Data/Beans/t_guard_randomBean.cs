/*
 * Holds a two-integer record, an id and a number, which LoadData fills from a stream in that order
 * after the empty constructor; a null stream leaves both at zero.
 */
namespace Data.Beans
{
    public class t_guard_randomBean
    {
        #region variables

        private int m_t_id;
        private int m_number;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int number
        {
            set { m_number = value; }
            get { return m_number; }
        }

        #endregion
        #region functions

        public t_guard_randomBean()
        {
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            m_number = dis.ReadInt();
        }
        #endregion

    }
}
