/*
 * Holds one record of four integers, id, trigger_type, next and steps, which LoadData reads in
 * that order once the object is constructed. No value is checked or matched against other records
 * here.
 */
namespace Data.Beans
{
    public class t_newbieBean
    {
        #region variables

        private int m_t_id;
        private int m_trigger_type;
        private int m_next;
        private int m_steps;

        #endregion
        #region properties
        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public int trigger_type
        {
            set { m_trigger_type = value; }
            get { return m_trigger_type; }
        }
        public int next
        {
            set { m_next = value; }
            get { return m_next; }
        }
        public int steps
        {
            set { m_steps = value; }
            get { return m_steps; }
        }

        #endregion
        #region function

        public t_newbieBean()
        {
        }

        /// <summary>
        /// With a null stream it returns at once, so all four fields stay at zero.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            m_trigger_type = dis.ReadInt();
            m_next = dis.ReadInt();
            m_steps = dis.ReadInt();
        }
        #endregion
    }
}
