/*
 * Loads the t_mailBean table from ConfLoader into a list in file order and a map keyed by t_id,
 * clearing both first so a reload replaces the old rows. Rows are read until no bytes remain. A
 * read error is logged and stops loading but keeps the rows read before it, and a missing file is
 * logged and leaves both empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_mailContainer {
    List<t_mailBean> list = new List<t_mailBean>();
    Dictionary<int, t_mailBean> map = new Dictionary<int, t_mailBean>();
public List<t_mailBean> getList() {
        return this.list;
    }

public Dictionary<int, t_mailBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_mailBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_mailBean dataBean = new t_mailBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A duplicate t_id makes Dictionary.Add throw, and the catch logs it. That row
                    // is then in the list but not in the map, and loading stops.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_mailBean).Name + ".bytes");
        }

    }

}
}
