/*
 * Reads t_platform_check_scriptBean records from a binary stream provided by the ConfLoader
 * singleton until no bytes remain. Each record is added to an ordered list and to a map keyed by
 * t_id, and the getters return those collections after loadDataFromBin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_platform_check_scriptContainer {
    List<t_platform_check_scriptBean> list = new List<t_platform_check_scriptBean>();
    Dictionary<int, t_platform_check_scriptBean> map = new Dictionary<int, t_platform_check_scriptBean>();
public List<t_platform_check_scriptBean> getList() {
        return this.list;
    }

public Dictionary<int, t_platform_check_scriptBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_platform_check_scriptBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_platform_check_scriptBean dataBean = new t_platform_check_scriptBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // The list add comes first, so if a duplicate t_id makes this Add throw, the
                    // list ends up one entry longer than the map when the catch ends loading.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_platform_check_scriptBean).Name + ".bytes");
        }

    }

}
}
