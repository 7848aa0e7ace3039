/*
 * Holds one output row: an id, a level, five integer values and a string named all. LoadData reads
 * them in that order after the empty constructor. It stores each integer in its backing field and
 * the string through its auto-property, and a null stream leaves zeros and a null string. Nothing
 * here sums or checks the values, so all is whatever text the data supplies, not something derived
 * from the integers.
 */
namespace Data.Beans
{
    public class t_outputBean
    {
        #region variables

        private int m_t_id;
        private int m_level;
        private int m_titanium;
        private int m_crystal;
        private int m_H2;
        private int m_water;
        private int m_tax;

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
        public int titanium
        {
            set { m_titanium = value; }
            get { return m_titanium; }
        }
        public int crystal
        {
            set { m_crystal = value; }
            get { return m_crystal; }
        }
        public int H2
        {
            set { m_H2 = value; }
            get { return m_H2; }
        }
        public int water
        {
            set { m_water = value; }
            get { return m_water; }
        }
        public int tax
        {
            set { m_tax = value; }
            get { return m_tax; }
        }
        /// <summary>
        /// Unlike the other members, this is an auto-property with no backing m_ field, and it is
        /// read last.
        /// </summary>
        public string all { set; get; }

        #endregion
        #region functions
        public t_outputBean()
        {
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            m_level = dis.ReadInt();
            m_titanium = dis.ReadInt();
            m_crystal = dis.ReadInt();
            m_H2 = dis.ReadInt();
            m_water = dis.ReadInt();
            m_tax = dis.ReadInt();
            all = dis.ReadUTF();
        }

        #endregion
    }
}
