/*
 * Loads t_payBean records from the bytes stream named after the bean type. They are kept in a
 * read-order list and a t_id-keyed dictionary that share the same bean objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_payContainer {
    List<t_payBean> list = new List<t_payBean>();
    Dictionary<int, t_payBean> map = new Dictionary<int, t_payBean>();
public List<t_payBean> getList() {
        return this.list;
    }

/// <summary>
/// Hands out the live dictionary rather than a copy, so its contents change when loadDataFromBin
/// clears and refills it.
/// </summary>
public Dictionary<int, t_payBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_payBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_payBean dataBean = new t_payBean();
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
            // A missing stream leaves both collections empty after the clear above.
            Logger.err("找不到配置数据：" + typeof(t_payBean).Name + ".bytes");
        }

    }

}
}
