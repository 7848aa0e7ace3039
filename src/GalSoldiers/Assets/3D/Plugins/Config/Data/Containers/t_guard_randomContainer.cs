/*
 * Reads t_guard_randomBean rows from t_guard_randomBean.bytes into a list that keeps file order
 * and a dictionary keyed by t_id, both sharing the same objects. loadDataFromBin resets and
 * refills them, and getList and getMap give callers direct access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_guard_randomContainer {
    List<t_guard_randomBean> list = new List<t_guard_randomBean>();
    Dictionary<int, t_guard_randomBean> map = new Dictionary<int, t_guard_randomBean>();
public List<t_guard_randomBean> getList() {
        return this.list;
    }

public Dictionary<int, t_guard_randomBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_guard_randomBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_guard_randomBean dataBean = new t_guard_randomBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                // Any exception during reading or indexing is logged with its full text and then
                // swallowed. The method goes on to close the stream and returns with whatever rows
                // were loaded before the failure.
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_guard_randomBean).Name + ".bytes");
        }

    }

}
}
