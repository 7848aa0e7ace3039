/*
 * Parses t_random_eventBean records sequentially from a binary stream found by the bean type's
 * name. Every bean is kept in an ordered list and indexed by t_id in a dictionary, and getList and
 * getMap return those same collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_random_eventContainer {
    List<t_random_eventBean> list = new List<t_random_eventBean>();
    Dictionary<int, t_random_eventBean> map = new Dictionary<int, t_random_eventBean>();
public List<t_random_eventBean> getList() {
        return this.list;
    }

public Dictionary<int, t_random_eventBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_random_eventBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_random_eventBean dataBean = new t_random_eventBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Dictionary.Add throws on a repeated t_id. Because the list add runs first,
                    // that bean ends up in the list but not the map, and loading stops.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_random_eventBean).Name + ".bytes");
        }

    }

}
}
