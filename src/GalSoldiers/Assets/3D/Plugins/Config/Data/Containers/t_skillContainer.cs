/*
 * Fills a list and a t_id-keyed map with t_skillBean records parsed from t_skillBean.bytes through
 * the ConfLoader singleton. Both are reset at the start of each loadDataFromBin call, so reloads
 * replace old entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_skillContainer {
    List<t_skillBean> list = new List<t_skillBean>();
    Dictionary<int, t_skillBean> map = new Dictionary<int, t_skillBean>();
public List<t_skillBean> getList() {
        return this.list;
    }

public Dictionary<int, t_skillBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_skillBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_skillBean dataBean = new t_skillBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Each bean lands in the list before this Add, which throws on a repeated
                    // t_id. The catch then logs the error and stops reading, so the two
                    // collections differ by that one bean.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_skillBean).Name + ".bytes");
        }

    }

}
}
