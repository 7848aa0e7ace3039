namespace Data.Beans
{
    public class t_icon_buildingBean
    {
        #region variables

        private int m_t_id;

        #endregion
        #region properties

        public int t_id
        {
            set { m_t_id = value; }
            get { return m_t_id; }
        }
        public string iconSmall { set; get; }
        public string iconBig { set; get; }

        #endregion
        #region functions

        public t_icon_buildingBean()
        {
        }

        /// <summary>
        /// Reads t_id, then iconSmall before iconBig; swapping the two reads would silently swap
        /// the icons. A null stream changes nothing.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis == null)
            {
                return;
            }

            m_t_id = dis.ReadInt();
            iconSmall = dis.ReadUTF();
            iconBig = dis.ReadUTF();
        }

        #endregion
    }
}
