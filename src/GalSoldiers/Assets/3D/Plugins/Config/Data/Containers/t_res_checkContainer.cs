/*
 * Loads t_res_checkBean rows from a binary config stream into an ordered list and a dictionary
 * keyed by t_id that refer to the same bean objects. loadDataFromBin clears both before reading,
 * so repeated calls replace rather than merge.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_res_checkContainer {
    List<t_res_checkBean> list = new List<t_res_checkBean>();
    Dictionary<int, t_res_checkBean> map = new Dictionary<int, t_res_checkBean>();
public List<t_res_checkBean> getList() {
        return this.list;
    }

public Dictionary<int, t_res_checkBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_res_checkBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_res_checkBean dataBean = new t_res_checkBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // The reader is closed before the underlying stream is disposed, on both the success
            // path and the logged-error path, because no exception escapes the catch above.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_res_checkBean).Name + ".bytes");
        }

    }

}
}
