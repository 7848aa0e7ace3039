/**
 * t_unionBean.cs
 * 
 * desc: 2000联盟等级表
 * 
 */

using UnityEngine;

using Data;

namespace Data.Beans {
    /**
	 * 2000联盟等级表
	 * 
	 * 
	 **/
    public class t_unionBean {
        private int m_t_id;
        /// <summary>
        /// Each row describes one union level; exp, UpperLimit, official and prestige are taken
        /// verbatim from the data, with no checks or derived values.
        /// </summary>
        private int m_level;//等级
        private int m_exp;//升级经验
        private int m_UpperLimit;//成员上限
        private int m_official;//官方任务个数上线
        private int m_prestige;//声望更新上限

        /** 默认构造函数 */
        public t_unionBean() {}

        /** 字段t_id:
 表ID. */
        public int t_id {
            get { return m_t_id; }
            set { m_t_id = value; }
        }

        /** 字段level: 等级. */
        public int level {
            get { return m_level; }
            set { m_level = value; }
        }

        /** 字段exp: 升级经验. */
        public int exp {
            get { return m_exp; }
            set { m_exp = value; }
        }

        /** 字段UpperLimit: 成员上限. */
        public int UpperLimit {
            get { return m_UpperLimit; }
            set { m_UpperLimit = value; }
        }

        /** 字段official: 官方任务个数上线. */
        public int official {
            get { return m_official; }
            set { m_official = value; }
        }

        /** 字段prestige: 声望更新上限. */
        public int prestige {
            get { return m_prestige; }
            set { m_prestige = value; }
        }

        /** 字段resource: 资源描述. */
        public string resource {
            get;
            set;
        }

        /// <summary>
        /// Reads six ints, then one UTF string, matching the record layout column for column. The
        /// resource text is stored and returned as read, with no language lookup. A null stream
        /// leaves every field at its default, so level and exp then read as 0.
        /// </summary>
        public void LoadData(DataInputStream dis) {
            if (dis != null) {
                m_t_id = dis.ReadInt(); //表ID
                m_level = dis.ReadInt(); //等级
                m_exp = dis.ReadInt(); //升级经验
                m_UpperLimit = dis.ReadInt(); //成员上限
                m_official = dis.ReadInt(); //官方任务个数上线
                m_prestige = dis.ReadInt(); //声望更新上限
                resource = dis.ReadUTF(); //资源描述
            }
        }
    }
}
