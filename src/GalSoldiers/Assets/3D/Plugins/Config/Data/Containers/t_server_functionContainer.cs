/*
 * Builds the t_server_functionBean table by reading records one at a time from
 * t_server_functionBean.bytes, which the ConfLoader singleton opens. The records go into a
 * read-order list and a dictionary keyed by t_id, both sharing the same objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_server_functionContainer {
    List<t_server_functionBean> list = new List<t_server_functionBean>();
    Dictionary<int, t_server_functionBean> map = new Dictionary<int, t_server_functionBean>();
public List<t_server_functionBean> getList() {
        return this.list;
    }

/// <summary>
/// Returns the live dictionary, not a copy. Edits by callers alter the container, and a reload
/// empties and refills it in place.
/// </summary>
public Dictionary<int, t_server_functionBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_server_functionBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_server_functionBean dataBean = new t_server_functionBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            // Dispose follows Close, so the stream is released even when the loop ended through
            // the catch.
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_server_functionBean).Name + ".bytes");
        }

    }

}
}
