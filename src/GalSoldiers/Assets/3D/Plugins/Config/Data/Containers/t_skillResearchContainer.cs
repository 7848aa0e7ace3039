/*
 * Fills an in-memory table of t_skillResearchBean rows from the t_skillResearchBean.bytes config
 * resource. Rows go into a list in file order and into a dictionary keyed by t_id. getList and
 * getMap stay empty until loadDataFromBin has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_skillResearchContainer {
    List<t_skillResearchBean> list = new List<t_skillResearchBean>();
    Dictionary<int, t_skillResearchBean> map = new Dictionary<int, t_skillResearchBean>();
public List<t_skillResearchBean> getList() {
        return this.list;
    }

public Dictionary<int, t_skillResearchBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_skillResearchBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Rows are read back to back until no bytes are left. A row cut short makes
                // LoadData throw before that row is stored.
                while (0 != inputFile.Available()) {
                    t_skillResearchBean dataBean = new t_skillResearchBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A repeated t_id throws here after the bean is already in the list. The catch
                    // then ends the load, leaving the list one entry longer than the map.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_skillResearchBean).Name + ".bytes");
        }

    }

}
}
