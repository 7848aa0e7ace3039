/*
 * Fills a list and a t_id-keyed dictionary with t_code_awardBean rows read one after another from
 * t_code_awardBean.bytes. Both collections are handed out as they are by getList and getMap, so
 * loadDataFromBin must run before they hold anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_code_awardContainer {
    List<t_code_awardBean> list = new List<t_code_awardBean>();
    Dictionary<int, t_code_awardBean> map = new Dictionary<int, t_code_awardBean>();
public List<t_code_awardBean> getList() {
        return this.list;
    }

public Dictionary<int, t_code_awardBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_code_awardBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_code_awardBean dataBean = new t_code_awardBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Add throws on a repeated t_id. The catch then stops the load, leaving that
                    // row in the list but not in the map, and keeping every row read before it.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_code_awardBean).Name + ".bytes");
        }

    }

}
}
