/*
 * Loads the t_ui_musicBean rows from t_ui_musicBean.bytes into an ordered list and a dictionary
 * keyed by t_id. loadDataFromBin fills both, and getList and getMap hand out those same
 * collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_ui_musicContainer {
    List<t_ui_musicBean> list = new List<t_ui_musicBean>();
    Dictionary<int, t_ui_musicBean> map = new Dictionary<int, t_ui_musicBean>();
public List<t_ui_musicBean> getList() {
        return this.list;
    }

public Dictionary<int, t_ui_musicBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // With the type name, the lookup key is "t_ui_musicBean.bytes". The stream it returns is
        // owned and closed by this method.
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_ui_musicBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_ui_musicBean dataBean = new t_ui_musicBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Adding a t_id that is already present throws, which ends the loop by way of
                    // the catch.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // Closing the reader also closes the stream beneath it. The following Dispose then
            // ends that same stream again.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_ui_musicBean).Name + ".bytes");
        }

    }

}
}
