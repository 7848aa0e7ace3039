/*
 * Holds the t_expBean table loaded from t_expBean.bytes. The same objects sit in a list in file
 * order and in a dictionary keyed by t_id. loadDataFromBin fills both, and getList and getMap
 * return them without copying.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_expContainer {
    List<t_expBean> list = new List<t_expBean>();
    Dictionary<int, t_expBean> map = new Dictionary<int, t_expBean>();
public List<t_expBean> getList() {
        return this.list;
    }

public Dictionary<int, t_expBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_expBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Records are read until the reader reports nothing left. An empty asset therefore
                // gives an empty list and map and logs no error.
                while (0 != inputFile.Available()) {
                    t_expBean dataBean = new t_expBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_expBean).Name + ".bytes");
        }

    }

}
}
