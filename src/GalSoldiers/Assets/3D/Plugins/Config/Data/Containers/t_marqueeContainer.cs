/*
 * Loads every t_marqueeBean record from a binary config stream obtained through the ConfLoader
 * singleton. The records are kept both in file order in a list and indexed by t_id in a
 * dictionary, and loadDataFromBin must run before either getter returns data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_marqueeContainer {
    List<t_marqueeBean> list = new List<t_marqueeBean>();
    Dictionary<int, t_marqueeBean> map = new Dictionary<int, t_marqueeBean>();
public List<t_marqueeBean> getList() {
        return this.list;
    }

public Dictionary<int, t_marqueeBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_marqueeBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_marqueeBean dataBean = new t_marqueeBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A repeated t_id makes Dictionary.Add throw. The catch logs it and reading
                    // stops, leaving that bean in the list but not in the map.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_marqueeBean).Name + ".bytes");
        }

    }

}
}
